/*
 * Builds the models that the trace route scenario's single-port application exposes to its views
 * and report, and releases them again. The constructor stores the factories, attaches the
 * interface-type listener's publish and unpublish actions and creates the report generator.
 * Pre-initialize registers the interface-type content controller with that listener. Initialize
 * creates and registers the page models, then builds the quick ping service from the ping and
 * Ethernet port page models. Activate fetches the instrument statistics and the report launcher
 * action, which deactivate releases. The optical connector models are present only after the
 * listener's publish action has seen an optical interface type.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.ModuleInventory.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Electrical.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Optical.Instrument;
using Ralsanex.Protocol.Optical.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Ping.Report;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;


namespace Ralsanex.Protocol.A300.Ethernet
{
	/// <summary>
	/// The optical connector properties serve IDatacomOpticalPortStatusIndicatorModelProvider and
	/// remain null unless the current interface type is optical.
	/// </summary>
	internal sealed class TraceRouteScenarioModelPublisher : ApplicationSinglePortScenarioPresentationModelPublisher, ITraceRouteScenarioModelPublisher, IDatacomOpticalPortStatusIndicatorModelProvider
	{
		private readonly IQuickPingCreatorTypeFactory m_quickPingCreatorTypeFactory;
		private readonly IReportToolBarItemActionCreatorFactory m_reportToolBarItemActionCreatorFactory;
		private readonly IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
		/// <summary>
		/// The listener's publish action gets the current interface-type content, and its unpublish
		/// action releases the optical models; both are attached in the constructor.
		/// </summary>
		private readonly IAdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingModelListener =
			new AdaptiveContentModelListener<IDatacomInterfaceTypeSettingAdaptiveContent>();

		public TraceRouteScenarioModelPublisher(OrganizationID testScenarioId,
			ApplicationCoreUnitPresentationFamily presentationFamily,
			ICompatibilityAppDirectorResources directorPresentationResources,
			IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent,
			ICommonServicesProvider servicesProvider,
			IQuickPingCreatorTypeFactory quickPingCreatorTypeFactory,
			IReportToolBarItemActionCreatorFactory reportToolBarItemActionCreatorFactory,
			IAdaptiveContentModelController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController, IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController)
			: base(testScenarioId, presentationFamily, directorPresentationResources,scenarioAdaptiveContent, servicesProvider, dependenciesController)
		{
			Guard.ThrowIfParamNull(quickPingCreatorTypeFactory, "quickPingCreatorTypeFactory");
			Guard.ThrowIfParamNull(reportToolBarItemActionCreatorFactory, "reportToolBarItemActionCreatorFactory");
			Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContent");

			m_quickPingCreatorTypeFactory = quickPingCreatorTypeFactory;
			m_reportToolBarItemActionCreatorFactory = reportToolBarItemActionCreatorFactory;
			m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
			// Attached before OnSinglePortAppPreInitialize hands the listener to
			// RegisterAdaptiveContent.
			m_interfaceTypeSettingModelListener.PublishModelsActionList.Add(PublishIntefaceTypeBasedModels);
			m_interfaceTypeSettingModelListener.UnpublishModelsActionList.Add(UnpublishIntefaceTypeBasedModels);

			// Created once here, unlike the other models, and left set by uninitialize.
			ReportGenerator = new TraceRouteReport(this, Services, "TRACE", "Trace Route");
		}

		protected override void OnSinglePortAppPreInitialize()
		{
			RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, this, null, m_interfaceTypeSettingModelListener);
		}

		protected override void OnSinglePortAppInitialize()
		{
			// Each page model gets an id built from its own type and instance number 1, plus its
			// string, configuration and interface loaders.
			TraceRouteModel = new TraceRoutePageModel(Services.ExceptionObserver, new PageModelID(typeof(TraceRoutePageModel), 1), new TraceRouteStringLoader(Services.Globalization), new TraceRouteConfigurationLoader(new OperationConfirmation()), new TraceRouteInterfaceLoader());
			RegisterPageModel(TraceRouteModel);

			EthernetPortPageModel ethernetPortPageModel = new EthernetPortPageModel(Services.ExceptionObserver, new PageModelID(typeof(EthernetPortPageModel), 1), new EthernetPortStringLoader(Services.Globalization), new EthernetPortConfigurationLoader(new OperationConfirmation(), Services.Globalization), new EthernetPortInterfaceLoader());
			RegisterPageModel(ethernetPortPageModel);

			ModuleInventoryModel = new ModuleInventoryPageModel(Services.ExceptionObserver, new PageModelID(typeof(ModuleInventoryPageModel), 1), new ModuleInventoryStringLoader(Services.Globalization), new ModuleInventoryConfigurationLoader(), new ModuleInventoryInterfaceLoader(), ModuleManifest);
			RegisterPageModel(ModuleInventoryModel);

			RegisterPageModel(new ElectricalRJ45PageModel(Services.ExceptionObserver, new PageModelID(typeof(ElectricalRJ45PageModel), 1), new ElectricalRJ45StringLoader(Services.Globalization), new ElectricalRJ45ConfigurationLoader(new OperationConfirmation()), new ElectricalRJ45InterfaceLoader()));
			RegisterPageModel(new OpticalPageModel(Services.ExceptionObserver, new PageModelID(typeof(OpticalPageModel), 1), new OpticalStringLoader(Services.Globalization), new OpticalConfigurationLoader(new OperationConfirmation()), new OpticalInterfaceLoader()));

			RegisterPageModel(new RscPageModel(Services.ExceptionObserver,new PageModelID(typeof(RscPageModel),1), new RscStringLoader(Services.Globalization), new RscConfigurationLoader(new OperationConfirmation()), new RscInterfaceLoader()));

			PingPageModel pingPageModel = new PingPageModel(Services.ExceptionObserver, new PageModelID(typeof(PingPageModel), 1), new PingStringLoader(Services.Globalization), new PingConfigurationLoader(new OperationConfirmation()), new PingInterfaceLoader());
			RegisterPageModel(pingPageModel);

			// Must follow the creation of both the ping and Ethernet port page models;
			// uninitialize gives it back through the same factory.
			QuickPingModel = m_quickPingCreatorTypeFactory.CreateQuickPingManager(pingPageModel, ethernetPortPageModel);
		}

		protected override void OnSinglePortAppActivate()
		{
			// Each GetInstance here takes instance test number 1 from the Instrument and is paired
			// with a BaseObject.ReleaseInstance in OnSinglePortAppDeactivate.
			AlarmSummaryModel = AlarmSummary.GetInstance(FilterTestNumber.TestNumber1, Instrument);
			ExpertModeStatisticModel = ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
			TestStatisticModel = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);

			ReportPopUpLauncherAction = m_reportToolBarItemActionCreatorFactory.CreateReportPopUpLauncherAction();
		}

		/// <summary>
		/// Every release is guarded by a null check and followed by nulling, so deactivating
		/// without activating, or twice, releases nothing twice.
		/// </summary>
		protected override void OnSinglePortAppDeactivate()
		{
			if (TestStatisticModel != null)
			{
				BaseObject.ReleaseInstance((BaseObject)(TestStatisticModel));
				TestStatisticModel = null;
			}

			if (AlarmSummaryModel != null)
			{
				BaseObject.ReleaseInstance((BaseObject)(AlarmSummaryModel));
				AlarmSummaryModel = null;
			}

			if (ExpertModeStatisticModel != null)
			{
				BaseObject.ReleaseInstance((BaseObject)(ExpertModeStatisticModel));
				ExpertModeStatisticModel = null;
			}

			if (ReportPopUpLauncherAction != null)
			{
				// The Action-typed property is cast back to the launcher type so the factory that
				// created it can release it.
				m_reportToolBarItemActionCreatorFactory.Release((ReportPopUpLauncherAction)ReportPopUpLauncherAction);
				ReportPopUpLauncherAction = null;
			}
		}

		/// <summary>
		/// Calls Release on QuickPingModel without a null check, so it expects initialize to have
		/// run; registered page models are not released here.
		/// </summary>
		protected override void OnSinglePortAppUninitialize()
		{
			TraceRouteModel = null;
			ModuleInventoryModel = null;
			m_quickPingCreatorTypeFactory.Release(QuickPingModel);
			QuickPingModel = null;
		}


		public bool IsFullPageAlarmIndicatorLoaded
		{
			get;
			set;
		}

		public ITestStatistic TestStatisticModel
		{
			get;
			private set;
		}

		public IAlarmSummary AlarmSummaryModel
		{
			get;
			private set;
		}

		public IExpertModeStatistic ExpertModeStatisticModel
		{
			get;
			private set;
		}

		/// <summary>
		/// Trace route reports neither alarms nor verdicts, so both answers are fixed at false.
		/// </summary>
		public bool IsAlarmSupported
		{
			get { return false; }
		}

		public bool IsVerdictSupported
		{
			get { return false; }
		}

		public EToolSelection ToolSelection
		{
			get { return EToolSelection.TestToolSelectionTraceRoute; }
		}

		public TraceRoutePageModel TraceRouteModel
		{
			get;
			private set;
		}

		public IReportGenerator ReportGenerator
		{
			get;
			private set;
		}

		public Action ReportPopUpLauncherAction
		{
			get;
			private set;
		}

		public ModuleInventoryPageModel ModuleInventoryModel
		{
			get;
			private set;
		}

		public IQuickPingService QuickPingModel
		{
			get;
			private set;
		}

		public IOpticalConnectorInjection OpticalConnectorInjectionModel
		{
			get;
			private set;
		}

		public IOpticalConnectorStatisticRx OpticalConnectorStatisticRxModel
		{
			get;
			private set;
		}

		#region Private Member(s)

		/// <summary>
		/// A null content is ignored. Only the four optical types (100 M, 1 GIG, 10 GIG LAN, 10 GIG
		/// WAN) fetch the connector models for port 1. For example, TestInterfaceTypeOptical_1GIG
		/// creates both, while any other value falls through the switch and leaves both properties
		/// as they were.
		/// </summary>
		private void PublishIntefaceTypeBasedModels(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
		{
			if (adaptiveContent == null)
				return;

			switch (adaptiveContent.CurrentInterfaceType)
			{
				case EInterfaceType.TestInterfaceTypeOptical_100_M:
				case EInterfaceType.TestInterfaceTypeOptical_1GIG:
				case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
				case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
					{
						OpticalConnectorInjectionModel = OpticalConnectorInjection.GetInstance(FilterPortNumber.PortNumber1, Instrument);
						OpticalConnectorStatisticRxModel = OpticalConnectorStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
						break;
					}
			}
		}

		/// <summary>
		/// Releases whichever optical model exists and nulls it, so calling this with nothing
		/// published does nothing.
		/// </summary>
		private void UnpublishIntefaceTypeBasedModels()
		{
			if (OpticalConnectorInjectionModel != null)
			{
				BaseObject.ReleaseInstance((BaseObject)(OpticalConnectorInjectionModel));
				OpticalConnectorInjectionModel = null;
			}

			if (OpticalConnectorStatisticRxModel != null)
			{
				BaseObject.ReleaseInstance((BaseObject)(OpticalConnectorStatisticRxModel));
				OpticalConnectorStatisticRxModel = null;
			}
		}
		#endregion
	}
}
