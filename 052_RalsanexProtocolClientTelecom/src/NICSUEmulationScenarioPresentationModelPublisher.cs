/*
 * Publishes the presentation models of the NICSU emulation scenario. It does this by wiring three
 * child publishers (DsnPdh, connector and clock sync) to instrument browsers and exposing their
 * model IDs and processors through one set of provider interfaces. Initialization hands the
 * scenario manager and globalization browsers to the children and registers setup, cleanup,
 * publish and unpublish delegates with an adaptive content listener. Pre-activation attaches the
 * Tx and Rx feature browsers of the current test template, and post-deactivation detaches them.
 * The listener's delegates set up and publish only the connector and DsnPdh halves the content
 * supplies, and private flags remember which halves were set up so cleanup undoes only those.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Besides forwarding its children's IDs, the class answers as its own auto-detect and DS1
	/// loopback provider (see AutoDetectModelProvider and Ds1LoopbackModelProvider), so one
	/// instance serves every page, report section and form of the scenario.
	/// </summary>
	internal class NICSUEmulationScenarioPresentationModelPublisher : ApplicationScenarioPresentationModelPublisher
		                                                                , INICSUEmulationScenarioPresentationModelPublisher, IDsnPdhBertScenarioAdaptiveContentModelProvider,
        // The model providers of its pages, report sections and forms.
        INICSUEmulationScenarioParameterSettingsModelProvider, INICSUEmulationSignalStructureAreaModelProvider, IDsnPdhDs1AlarmErrorModelProvider, ICoupledElectricalTransportPerPortStatusModelProvider
	{
		#region Members

		/// <summary>
		/// Injected by the constructor and registered with the listener below in
		/// OnAppPreInitialize; together they supply the IDsnPdhBertScenarioAdaptiveContent that
		/// SetupModels and the publish methods receive.
		/// </summary>
		private readonly IDsnPdhBertScenarioAdaptiveModelContentController m_dsnPdhBertDecoupleddAdaptiveContentController;
		/// <summary>
		/// Created here rather than injected; its setup, cleanup and publish delegate slots stay
		/// empty until OnAppInitializeForModelIDs and OnAppInitializeForProcessors fill them.
		/// </summary>
		private readonly IAdaptiveContentModelListener<IDsnPdhBertScenarioAdaptiveContent> m_dsnPdhBertDecoupledAcModelListener =
			new AdaptiveContentModelListener<IDsnPdhBertScenarioAdaptiveContent>();
		/// <summary>
		/// Set when SetupConnectorModels sets up the Tx connector models and reset by
		/// CleanupConnectorModels, so cleanup touches only sides that were actually set up; the Rx
		/// flag below works the same way.
		/// </summary>
		private bool m_useTxConnector;
		private bool m_useRxConnector;
		/// <summary>
		/// Same pattern for the DsnPdh halves: set by SetupDsnPdhModels, reset by
		/// CleanupDsnPdhModels.
		/// </summary>
		private bool m_useTxDsnPdh;
		private bool m_useRxDsnPdh;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Guards its own dependencies, then fixes both the DsnPdh and connector publishers to
		/// coupled Tx/Rx direction and enables DsnPdh persistent settings before any lifecycle hook
		/// runs; no other member of this class changes these settings.
		/// </summary>
		public NICSUEmulationScenarioPresentationModelPublisher(OrganizationID testScenarioId, 
			ApplicationCoreUnitPresentationFamily presentationFamily,
			IApplicationCoreDirectorResources directorPresentationResources,
			IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
			IDsnPdhPresentationModelPublisherTxRx dsnPdhModelPublisher, IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
			ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher, IClockSyncModelPublisher clockSyncModelPublisher,
			IDsnPdhBertScenarioAdaptiveModelContentController dsnPdhBertScenarioAdaptiveModelContentController)
			:base(testScenarioId, presentationFamily, directorPresentationResources, 
				scenarioActivatorStatusAdaptiveContent, testCaseHandlerModelPublisher)
		{
			#region Preconditions

			Guard.ThrowIfParamNull(dsnPdhModelPublisher, "dsnPdhModelPublisher");
			Guard.ThrowIfParamNull(connectorTxRxModelPublisher, "connectorTxRxModelPublisher");
			Guard.ThrowIfParamNull(testCaseHandlerModelPublisher, "testCaseHandlerModelPublisher");
			Guard.ThrowIfParamNull(clockSyncModelPublisher, "clockSyncModelPublisher");
			Guard.ThrowIfParamNull(dsnPdhBertScenarioAdaptiveModelContentController, "dsnPdhBertDecoupledAdaptiveModelContentController");

			#endregion

			DsnPdhModelPublisher = dsnPdhModelPublisher;
			ConnectorModelPublisher = connectorTxRxModelPublisher;
			ClockSyncModelPublisher = clockSyncModelPublisher;

			DsnPdhModelPublisher.DirectionConfiguration = DirectionConfiguration.BothCoupled;
			ConnectorModelPublisher.DirectionConfiguration = DirectionConfiguration.BothCoupled;
			DsnPdhModelPublisher.UseDsnPdhPersistentSettings = true;
			m_dsnPdhBertDecoupleddAdaptiveContentController = dsnPdhBertScenarioAdaptiveModelContentController;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Feature browsers of the current test template; set in OnAppPreActivate and nulled in
		/// OnAppPostDeactivate, so they hold values only between those two hooks.
		/// </summary>
		private ITTNiCsuEmulationFeatureBrowserTx NICSUEmulationFeatureBrowserTx { get; set; }
		private ITTNiCsuEmulationFeatureBrowserRx NICSUEmulationFeatureBrowserRx { get; set; }
		/// <summary>
		/// Kept alongside the copies handed to ConnectorModelPublisher because SetupConnectorModels
		/// reads their Electrical browsers.
		/// </summary>
		private ITFConnectorBrowserTx ConnectorTxBrowser { get; set; }
		private ITFConnectorBrowserRx ConnectorRxBrowser { get; set; }
		private ITFInterfaceBrowserTx InterfaceTxBrowser { get; set; }
		private ITFInterfaceBrowserRx InterfaceRxBrowser { get; set; }
		private IDsnPdhPresentationModelPublisherTxRx DsnPdhModelPublisher { get; set; }
		private IConnectorTxRxModelPublisher ConnectorModelPublisher { get; set; }
		/// <summary>
		/// The protected getter exposes the clock sync publisher to subclasses; only the
		/// constructor assigns it.
		/// </summary>
		protected IClockSyncModelPublisher ClockSyncModelPublisher { get; private set; }
		/// <summary>
		/// Null when the scenario manager container is not an
		/// INICSUEmulationScenarioManagerModelBrowser; the DS1 loopback publish and unpublish paths
		/// dereference it directly, so they require that cast to have succeeded.
		/// </summary>
		private INICSUEmulationScenarioManagerModelBrowser NicsuEmulationScenarioManagerModelBrowser { get; set; } 

		#endregion

		#region Implementation of ApplicationScenarioPresentationModelPublisher

		protected sealed override void OnAppPreInitialize()
		{
			// Registers the adaptive content controller with this instance and the listener, then
			// registers the three child publishers so the base class carries them through
			// initialization and activation with this publisher.
			RegisterAdaptiveContent(m_dsnPdhBertDecoupleddAdaptiveContentController, this, null,
				m_dsnPdhBertDecoupledAcModelListener);
			RegisterInitializableChildren();
			RegisterActivableChildren();
		}

		protected sealed override void OnAppInitializeForModelIDs()
		{
			// The 'as' cast leaves the property null instead of throwing when the container is of
			// another type, in which case the children keep their model browsers unset.
			NicsuEmulationScenarioManagerModelBrowser = ScenarioManagerModelContainer as INICSUEmulationScenarioManagerModelBrowser;

			// Set references to scenario manager model providers, if they are being used.
			if (NicsuEmulationScenarioManagerModelBrowser != null)
			{
				DsnPdhModelPublisher.DsnPdhModelBrowser = NicsuEmulationScenarioManagerModelBrowser.DsnPdhModelBrowser;
				ConnectorModelPublisher.ConnectorModelBrowser = NicsuEmulationScenarioManagerModelBrowser.ConnectorModelBrowser;
			}

			// The globalization browser comes from the director container, not the scenario
			// manager; the children keep it unset if this cast fails.
			var applicationGlobalizationBrowser = DirectorModelContainer as IApplicationGlobalizationModelBrowser;
			if (applicationGlobalizationBrowser != null)
			{
				DsnPdhModelPublisher.ApplicationGlobalizationModelBrowser = applicationGlobalizationBrowser;
				ConnectorModelPublisher.ApplicationGlobalizationModelBrowser = applicationGlobalizationBrowser;
			}

			// Only here does the listener receive its delegates: setup and cleanup act on the
			// models, while the publish and unpublish lists get the model-ID steps here and the
			// processor steps in OnAppInitializeForProcessors.
			m_dsnPdhBertDecoupledAcModelListener.SetupAction = SetupModels;
			m_dsnPdhBertDecoupledAcModelListener.CleanupAction = CleanupModels;
			m_dsnPdhBertDecoupledAcModelListener.PublishModelsActionList.Add(PublishModelIDs);
			m_dsnPdhBertDecoupledAcModelListener.UnpublishModelsActionList.Add(UnpublishModelIDs);
		}

		protected sealed override void OnAppInitializeForProcessors()
		{
			m_dsnPdhBertDecoupledAcModelListener.PublishModelsActionList.Add(PublishProcessors);
			m_dsnPdhBertDecoupledAcModelListener.UnpublishModelsActionList.Add(UnpublishProcessors);
		}

		protected sealed override void OnAppPreActivate()
		{
			// Throws InvalidCastException if TestPortal is not an ICtrlTestPortalSetup; the typed
			// template provides the Tx and Rx feature browsers the rest of this method reads.
			var setupCtrl = ((ICtrlTestPortalSetup)TestPortal).GetCurrentTestTemplateTyped<ITTNiCsuEmulationSetupCtrl>();

			NICSUEmulationFeatureBrowserTx = setupCtrl.Tx;
			NICSUEmulationFeatureBrowserRx = setupCtrl.Rx;

			DsnPdhModelPublisher.DsnPdhRxBrowser = NICSUEmulationFeatureBrowserRx.DsnPdh;
			DsnPdhModelPublisher.DsnPdhTxBrowser = NICSUEmulationFeatureBrowserTx.DsnPdh;

			ConnectorTxBrowser = NICSUEmulationFeatureBrowserTx.Connector;
			ConnectorModelPublisher.TxConnectorBrowser = NICSUEmulationFeatureBrowserTx.Connector;
			ConnectorRxBrowser = NICSUEmulationFeatureBrowserRx.Connector;
			ConnectorModelPublisher.RxConnectorBrowser = NICSUEmulationFeatureBrowserRx.Connector;
			InterfaceTxBrowser = NICSUEmulationFeatureBrowserTx.Interface;
			ConnectorModelPublisher.TxInterfaceBrowser = NICSUEmulationFeatureBrowserTx.Interface;
			InterfaceRxBrowser = NICSUEmulationFeatureBrowserRx.Interface;
			ConnectorModelPublisher.RxInterfaceBrowser = NICSUEmulationFeatureBrowserRx.Interface;
			
			// A direct cast, unlike the 'as' casts elsewhere: the scenario manager must implement
			// ITelecomScenarioManagerBrowser or activation throws here.
			ClockSyncModelPublisher.ClockSyncModelBrowser = ((ITelecomScenarioManagerBrowser)ScenarioManagerModelContainer).ClockSyncModelBrowser;
			ClockSyncModelPublisher.ExternalTimingRxBrowser = NICSUEmulationFeatureBrowserRx.ExternalTimingRx;
			ClockSyncModelPublisher.ExternalTimingTxBrowser = NICSUEmulationFeatureBrowserTx.ExternalTimingTx;
			ClockSyncModelPublisher.TestCaseBrowser = TestPortal.TestCaseHandler;
			ConnectorModelPublisher.TestCaseHandlerBrowser = TestPortal.TestCaseHandler;
			// These 'as' casts give the children null when the container has no global injection
			// model.
			ConnectorModelPublisher.GlobalInjectionModelBrowser = ScenarioManagerModelContainer as IGlobalInjectionModelBrowser;
			DsnPdhModelPublisher.GlobalInjectionModelBrowser = ScenarioManagerModelContainer as IGlobalInjectionModelBrowser;
			// The persistent settings browser is taken from the Rx side only.
			DsnPdhModelPublisher.DsnPdhPersistentSettingsBrowser = setupCtrl.Rx.DsnPdhPersistentSettings;
			
			// Capabilities are resolved on each activation; Guard stops activation if the module
			// lacks either capability, before any child receives a null.
			IInterfaceCapabilities interfaceCapabilities = ModuleCapabilities.GetCapabilities<IInterfaceCapabilities>();
			Guard.ThrowIfParamNull(interfaceCapabilities, "interfaceCapabilities");
			ConnectorModelPublisher.InterfaceCapabilities = interfaceCapabilities;
			ClockSyncModelPublisher.InterfaceCapabilities = interfaceCapabilities;

			IDsnPdhCapabilities dsnPdhCapabilities = ModuleCapabilities.GetCapabilities<IDsnPdhCapabilities>();
			Guard.ThrowIfParamNull(dsnPdhCapabilities, "dsnPdhCapabilities");
			DsnPdhModelPublisher.DsnPdhCapabilities = dsnPdhCapabilities;


		}

		/// <summary>
		/// Reverses OnAppPreActivate by nulling every browser and capability reference it set. The
		/// scenario manager and globalization browsers from OnAppInitializeForModelIDs are left in
		/// place, so they persist across deactivation into the next activation.
		/// </summary>
		protected override void OnAppPostDeactivate()
		{
			DsnPdhModelPublisher.DsnPdhCapabilities = null;


			NICSUEmulationFeatureBrowserTx = null;
			NICSUEmulationFeatureBrowserRx = null;
			
			DsnPdhModelPublisher.DsnPdhRxBrowser = null;
			DsnPdhModelPublisher.DsnPdhTxBrowser = null;

			ConnectorModelPublisher.InterfaceCapabilities = null;
			ClockSyncModelPublisher.InterfaceCapabilities = null;

			ConnectorTxBrowser = null;
			ConnectorModelPublisher.TxConnectorBrowser = null;
			ConnectorRxBrowser = null;
			ConnectorModelPublisher.RxConnectorBrowser = null;
			InterfaceTxBrowser = null;
			ConnectorModelPublisher.TxInterfaceBrowser = null;
			InterfaceRxBrowser = null;
			ConnectorModelPublisher.RxInterfaceBrowser = null;

			ClockSyncModelPublisher.ExternalTimingRxBrowser = null;
			ClockSyncModelPublisher.ExternalTimingTxBrowser = null;
			ClockSyncModelPublisher.TestCaseBrowser = null;
			ConnectorModelPublisher.TestCaseHandlerBrowser = null;
			ClockSyncModelPublisher.ClockSyncModelBrowser = null;
			ConnectorModelPublisher.GlobalInjectionModelBrowser = null;
			DsnPdhModelPublisher.GlobalInjectionModelBrowser = null;
			DsnPdhModelPublisher.DsnPdhPersistentSettingsBrowser = null;
		}

		protected sealed override void OnAppActivateForModelIDs()
		{
			// Relies on OnAppPreActivate having set NICSUEmulationFeatureBrowserRx; the IDs
			// created here are cleared again in OnAppDeactivateForModelIDs.
			var scenarioManagerBrowser = (ITelecomScenarioManagerBrowser)ScenarioManagerModelContainer;

			// Scenario Manager Ids
			TelecomPassFailVerdictSettingsID = ClientModelPublicationFactory.CreateModelID(scenarioManagerBrowser.TelecomPassFailVerdictSettingsID);

			// Module ID's
			SignalAutoDetectStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(NICSUEmulationFeatureBrowserRx.SignalAutoDetect.StatisticID);
			SignalAutoDetectInjectionID = InstrumentModelPublicationFactory.CreateModelID(NICSUEmulationFeatureBrowserRx.SignalAutoDetect.InjectionID);
		}

		protected sealed override void OnAppActivateForProcessors()
		{
			// Assigns the processor counterparts of the IDs published in OnAppActivateForModelIDs;
			// OnAppDeactivateForProcessors nulls them.
			var scenarioManagerBrowser = (ITelecomScenarioManagerBrowser)ScenarioManagerModelContainer;

			// Scenario Manager Processors
			TelecomPassFailVerdictSettings = scenarioManagerBrowser.TelecomPassFailVerdictSettingsProcessor;

			SignalAutoDetectInjectionOperation = NICSUEmulationFeatureBrowserRx.SignalAutoDetect.InjectionOperation;
		}

		protected sealed override void OnAppPostActivate()
		{
		}

		protected sealed override void OnAppDeactivateForModelIDs()
		{
			DsnPdhTestPreferencesID = null;
			TelecomPassFailVerdictSettingsID = null;
			SignalAutoDetectStatisticRxID = null;
			SignalAutoDetectInjectionID = null;
		}

		protected sealed override void OnAppDeactivateForProcessors()
		{
			DsnPdhTestPreferences = null;
			TelecomPassFailVerdictSettings = null;
			SignalAutoDetectInjectionOperation = null;
		}

		/// <summary>
		/// The same three children are registered for activation below, so each one follows this
		/// publisher through both lifecycle phases.
		/// </summary>
		private void RegisterInitializableChildren()
		{
			RegisterChildInitializable(DsnPdhModelPublisher);
			RegisterChildInitializable(ConnectorModelPublisher);
			RegisterChildInitializable(ClockSyncModelPublisher);
		}

		private void RegisterActivableChildren()
		{
			RegisterChildActivable(DsnPdhModelPublisher);
			RegisterChildActivable(ConnectorModelPublisher);
			RegisterChildActivable(ClockSyncModelPublisher);
		}
		/// <summary>
		/// Setup delegate given to the listener: connectors first, then DsnPdh, each side only when
		/// the content supplies it or, for connectors, when the other side does.
		/// </summary>
		private void SetupModels(IDsnPdhBertScenarioAdaptiveContent content)
		{
			SetupConnectorModels(content.TxConnector, content.RxConnector);
			SetupDsnPdhModels(content.TxDsnPdh, content.RxDsnPdh);
		}

		/// <summary>
		/// Runs in the same order as setup and relies on the use flags rather than on content, so
		/// it needs no argument.
		/// </summary>
		private void CleanupModels()
		{
			CleanupConnectorModels();
			CleanupDsnPdhModels();
		}

		/// <summary>
		/// Publish delegate for model IDs; processors are published separately by
		/// PublishProcessors, which the processor-phase hook adds to the same listener list.
		/// </summary>
		private void PublishModelIDs(IDsnPdhBertScenarioAdaptiveContent content)
		{
			PublishConnectorModelIDs(content.TxConnector, content.RxConnector);
			PublishDsnPdhModelIDs(content.TxDsnPdh, content.RxDsnPdh);
		}

		private void PublishProcessors(IDsnPdhBertScenarioAdaptiveContent content)
		{
			PublishConnectorProcessors(content.TxConnector, content.RxConnector);
			PublishDsnPdhProcessors(content.TxDsnPdh, content.RxDsnPdh);
		}

		/// <summary>
		/// Unpublishing runs DsnPdh before connector, the reverse of the order PublishModelIDs
		/// uses; UnpublishProcessors below does the same.
		/// </summary>
		private void UnpublishModelIDs()
		{
			UnpublishDsnPdhModelIDs();
			UnpublishConnectorModelIDs();
		}

		private void UnpublishProcessors()
		{
			UnpublishDsnPdhProcessors();
			UnpublishConnectorProcessors();
		}
		
		/// <summary>
		/// Each half is set up only when the content supplies it. Example: TxDsnPdh null and
		/// RxDsnPdh present sets up Rx only and leaves m_useTxDsnPdh false, so CleanupDsnPdhModels
		/// later calls only the Rx cleanup.
		/// </summary>
		private void SetupDsnPdhModels(IDsnPdhAdaptiveContent txAdaptiveContent, IDsnPdhAdaptiveContent rxAdaptiveContent)
		{
			if (txAdaptiveContent != null)
			{
				DsnPdhModelPublisher.SetupDsnPdhTxModels(txAdaptiveContent);
				m_useTxDsnPdh = true;
			}

			if (rxAdaptiveContent != null)
			{
				DsnPdhModelPublisher.SetupDsnPdhRxModels(rxAdaptiveContent);
				m_useRxDsnPdh = true;
			}
		}

		/// <summary>
		/// Resetting each flag after its cleanup makes a second call do nothing until the next
		/// setup.
		/// </summary>
		private void CleanupDsnPdhModels()
		{
			if (m_useTxDsnPdh)
			{
				DsnPdhModelPublisher.CleanupDsnPdhTxModels();
				m_useTxDsnPdh = false;
			}

			if (m_useRxDsnPdh)
			{
				DsnPdhModelPublisher.CleanupDsnPdhRxModels();
				m_useRxDsnPdh = false;
			}
		}

		/// <summary>
		/// In this coupled scenario a missing side borrows the other side's content. Example:
		/// TxConnector null and RxConnector C gives txConnector = C and rxConnector = C, so both Tx
		/// and Rx models are set up from C and both flags become true; only when both are null is
		/// nothing set up. ConnectorTxBrowser and ConnectorRxBrowser must already be set by
		/// OnAppPreActivate, and each Electrical browser is assigned before its setup call.
		/// </summary>
		private void SetupConnectorModels(IConnectorInterfaceAdaptiveContent txAdaptiveContent, IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
		{
			IConnectorInterfaceAdaptiveContent txConnector = txAdaptiveContent ?? rxAdaptiveContent;
			if (txConnector != null)
			{
				ConnectorModelPublisher.TxElectricalBrowser = ConnectorTxBrowser.Electrical;
				ConnectorModelPublisher.SetupConnectorTxModels(txConnector);
				m_useTxConnector = true;
			}

			IConnectorInterfaceAdaptiveContent rxConnector = rxAdaptiveContent ?? txAdaptiveContent;
			if (rxConnector != null)
			{
				ConnectorModelPublisher.RxElectricalBrowser = ConnectorRxBrowser.Electrical;
				ConnectorModelPublisher.SetupConnectorRxModels(rxConnector);
				m_useRxConnector = true;
			}
		}

		/// <summary>
		/// Clears the Electrical browsers that SetupConnectorModels assigned, but only for sides
		/// flagged as set up.
		/// </summary>
		private void CleanupConnectorModels()
		{
			if (m_useTxConnector)
			{
				ConnectorModelPublisher.CleanupConnectorTxModels();
				ConnectorModelPublisher.TxElectricalBrowser = null;
				m_useTxConnector = false;
			}

			if (m_useRxConnector)
			{
				ConnectorModelPublisher.CleanupConnectorRxModels();
				ConnectorModelPublisher.RxElectricalBrowser = null;
				m_useRxConnector = false;
			}
		}

		/// <summary>
		/// Uses the same fallback as SetupConnectorModels, so IDs are published for exactly the
		/// sides that were set up.
		/// </summary>
		private void PublishConnectorModelIDs(IConnectorInterfaceAdaptiveContent txAdaptiveContent, IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
		{
			IConnectorInterfaceAdaptiveContent txConnector = txAdaptiveContent ?? rxAdaptiveContent;
			if (txConnector != null)
			{
				ConnectorModelPublisher.PublishConnectorTxModelIDs(txConnector);
			}

			IConnectorInterfaceAdaptiveContent rxConnector = rxAdaptiveContent ?? txAdaptiveContent;
			if (rxConnector != null)
			{
				ConnectorModelPublisher.PublishConnectorRxModelIDs(rxConnector);
			}
		}

		/// <summary>
		/// The same fallback again keeps processor publication aligned with the published IDs.
		/// </summary>
		private void PublishConnectorProcessors(IConnectorInterfaceAdaptiveContent txAdaptiveContent, IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
		{
			IConnectorInterfaceAdaptiveContent txConnector = txAdaptiveContent ?? rxAdaptiveContent;
			if (txConnector != null)
			{
				ConnectorModelPublisher.PublishConnectorTxProcessors(txConnector);
			}

			IConnectorInterfaceAdaptiveContent rxConnector = rxAdaptiveContent ?? txAdaptiveContent;
			if (rxConnector != null)
			{
				ConnectorModelPublisher.PublishConnectorRxProcessors(rxConnector);
			}
		}

		/// <summary>
		/// Unlike cleanup, this unpublishes both sides without consulting the use flags, and it
		/// also clears both Electrical browsers.
		/// </summary>
		private void UnpublishConnectorModelIDs()
		{
			ConnectorModelPublisher.UnpublishConnectorTxModelIDs();
			ConnectorModelPublisher.TxElectricalBrowser = null;
			ConnectorModelPublisher.UnpublishConnectorRxModelIDs();
			ConnectorModelPublisher.RxElectricalBrowser = null;
		}

		private void UnpublishConnectorProcessors()
		{
			ConnectorModelPublisher.UnpublishConnectorTxProcessors();
			ConnectorModelPublisher.UnpublishConnectorRxProcessors();
		}
		
		/// <summary>
		/// Forwards both halves as received, then publishes the scenario-level DS1 loopback model
		/// ID, which requires NicsuEmulationScenarioManagerModelBrowser to be set.
		/// </summary>
		private void PublishDsnPdhModelIDs(IDsnPdhAdaptiveContent txAdaptiveContent, IDsnPdhAdaptiveContent rxAdaptiveContent)
		{
			DsnPdhModelPublisher.PublishDsnPdhTxModelIDs(txAdaptiveContent);
			DsnPdhModelPublisher.PublishDsnPdhRxModelIDs(rxAdaptiveContent);
			DbNICSUDs1LoopbackID = ClientModelPublicationFactory.CreateModelID(NicsuEmulationScenarioManagerModelBrowser.DbNICSUDs1LoopbackID);
		}

		
		private void PublishDsnPdhProcessors(IDsnPdhAdaptiveContent txAdaptiveContent, IDsnPdhAdaptiveContent rxAdaptiveContent)
		{
			DsnPdhModelPublisher.PublishDsnPdhTxProcessors(txAdaptiveContent);
			DsnPdhModelPublisher.PublishDsnPdhRxProcessors(rxAdaptiveContent);
			
			// Connects the shared loopback processor to this publisher only if it is not yet
			// connected, so republishing does not connect it twice; the local property is assigned
			// in either case.
			if (!NicsuEmulationScenarioManagerModelBrowser.DbNICSUDs1LoopbackProcessor.IsConnected)
			{
				NicsuEmulationScenarioManagerModelBrowser.DbNICSUDs1LoopbackProcessor.ConnectModels(this);
			}
			DbNICSUDs1LoopbackProcessor = NicsuEmulationScenarioManagerModelBrowser.DbNICSUDs1LoopbackProcessor;
		}

		private void UnpublishDsnPdhModelIDs()
		{
			// The loopback ID is cleared before the child IDs, the reverse of
			// PublishDsnPdhModelIDs.
			DbNICSUDs1LoopbackID = null;
			DsnPdhModelPublisher.UnpublishDsnPdhTxModelIDs();
			DsnPdhModelPublisher.UnpublishDsnPdhRxModelIDs();
		}

		private void UnpublishDsnPdhProcessors()
		{
			// Drops the local reference first, then disconnects the shared processor only if it is
			// still connected, and only then unpublishes the child processors.
			DbNICSUDs1LoopbackProcessor = null;
			if (NicsuEmulationScenarioManagerModelBrowser.DbNICSUDs1LoopbackProcessor.IsConnected)
			{
				NicsuEmulationScenarioManagerModelBrowser.DbNICSUDs1LoopbackProcessor.DisconnectModels();
			}

			DsnPdhModelPublisher.UnpublishDsnPdhTxProcessors();
			DsnPdhModelPublisher.UnpublishDsnPdhRxProcessors();
		}

		/// <summary>
		/// Forwarding properties like this one read through to the child publisher on each access
		/// instead of caching, so they track the child's current publication state.
		/// </summary>
		public IModelID DsnPdhSetupTxID
		{
			get { return DsnPdhModelPublisher.DsnPdhSetupTxID; }
		}

		public IDsnPdhCapabilities DsnPdhCapabilities
		{
			get { return DsnPdhModelPublisher.DsnPdhCapabilities; }
		}

		public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
		{
			get { return DsnPdhModelPublisher.LayerAndMappingGlobalizationProcessor; }
		}

		public IModelID DsnPdhSetupRxID
		{
			get { return DsnPdhModelPublisher.DsnPdhSetupRxID; }
		}

		public IDbSonetSdhPersistentSettingsCtrl SonetSdhTestPreferences { get; private set; }
		public IModelID SonetSdhTestPreferencesID { get; private set; }

		public IDbDsnPdhPersistentSettingsCtrl DsnPdhTestPreferences { get; private set; }
		public IModelID DsnPdhTestPreferencesID { get; private set; }

		public IDbMsOhInjectionCtrl MsOhInjection { get; protected set; }
		public IModelID MsOhInjectionID { get; protected set; }

		/// <summary>
		/// Fixed value that matches the direction given to both children in the constructor.
		/// </summary>
		public DirectionConfiguration DirectionConfiguration
		{
			get { return DirectionConfiguration.BothCoupled; }
		}

		public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
		{
			get { return ConnectorModelPublisher.InterfaceNameGlobalizationProcessor; }
		}

		public IModelID ConnectorSetupRxID
		{
			get { return ConnectorModelPublisher.ConnectorSetupRxID; }
		}

		public IModelID ConnectorSetupTxID
		{
			get { return ConnectorModelPublisher.ConnectorSetupTxID; }
		}

		public IModelID InterfaceSetupRxID
		{
			get { return ConnectorModelPublisher.InterfaceSetupRxID; }
		}

		public IModelID OpticalConnectorStatisticRxID
		{
			get { return ConnectorModelPublisher.OpticalConnectorStatisticRxID; }
		}

		public IModelID InterfaceSetupTxID
		{
			get { return ConnectorModelPublisher.InterfaceSetupTxID; }
		}

		public IModelID ElectricalConnectorStatisticRxID
		{
			get { return ConnectorModelPublisher.ElectricalConnectorStatisticRxID; }
		}

		/// <summary>
		/// Always null; no pattern model is exposed through this provider.
		/// </summary>
		public IModelID PatternStatisticRxID
		{
			get { return null; }
		}

		public IDbTelecomPassFailVerdictSettingsProcessor TelecomPassFailVerdictSettings { get; private set; }
		public IModelID TelecomPassFailVerdictSettingsID { get; private set; }

		public IConnectorTxRxSetupModelProvider ConnectorModelProvider
		{
			get { return ConnectorModelPublisher; }
		}

		public IDsnPdhTxRxSetupModelProvider DsnPdhModelProvider
		{
			get { return DsnPdhModelPublisher; }
		}

		public ITestOperationModelProvider TestOperationModelProvider
		{
			get { return TestCaseHandlerModelPublisher; }
		}

		/// <summary>
		/// Returns this instance: the auto-detect IDs and injection operation are the
		/// SignalAutoDetect properties below, which are filled during activation.
		/// </summary>
		public IAutoDetectModelProvider AutoDetectModelProvider
		{
			get { return this; }
		}

		public IModelID ElectricalConnectorSignalAutoDetectStatisticRxID
		{
			get { return ConnectorModelPublisher.ElectricalConnectorSignalAutoDetectStatisticRxID; }
		}

		public IModelID Ds1SignalAutoDetectStatisticRxID
		{
			get { return DsnPdhModelPublisher.Ds1SignalAutoDetectStatisticRxID; }
		}

		public IModelID Ds3SignalAutoDetectStatisticRxID
		{
			get { return DsnPdhModelPublisher.Ds3SignalAutoDetectStatisticRxID; }
		}

		public IModelID PatternSignalAutoDetectStatisticRxID
		{
			get { return null; }
		}

		public IModelID SignalAutoDetectStatisticRxID { get; private set; }

		public IModelID SignalAutoDetectInjectionID { get; private set; }

		public IDbSignalAutoDetectInjectionCtrl SignalAutoDetectInjectionOperation { get; private set; }

		/// <summary>
		/// Casts the DsnPdh publisher to IDs1LoopbackModelProvider on each read; an
		/// InvalidCastException results if the injected publisher does not implement that
		/// interface.
		/// </summary>
		public IModelID Ds1LoopcodeInjectionRxID
		{
			get { return ((IDs1LoopbackModelProvider)DsnPdhModelPublisher).Ds1LoopcodeInjectionRxID; }
		}

		public IDbDs1LoopcodeInjectionRxCtrl Ds1LoopcodeInjectionRxOperation
		{
			get { return ((IDs1LoopbackModelProvider)DsnPdhModelPublisher).Ds1LoopcodeInjectionRxOperation; }
		}

		public IModelID Ds1LoopcodeStatisticRxID
		{
			get { return ((IDs1LoopbackModelProvider)DsnPdhModelPublisher).Ds1LoopcodeStatisticRxID; }
		}

		/// <summary>
		/// Again this instance, which supplies the DbNICSUDs1Loopback ID and processor itself.
		/// </summary>
		public INICSUEmulationDs1LoopbackAppControlModelProvider Ds1LoopbackModelProvider
		{
			get { return this; }
		}

		/// <summary>
		/// Set and cleared by the DsnPdh publish and unpublish paths rather than by the activation
		/// hooks.
		/// </summary>
		public IModelID DbNICSUDs1LoopbackID { get; private set; }
		public IDbNICSUDs1LoopbackCtrl DbNICSUDs1LoopbackProcessor { get; private set; }

		public IModelID DsnPdhPersistentSettingsID
		{
			get { return ((IDs1LoopbackModelProvider)DsnPdhModelPublisher).DsnPdhPersistentSettingsID; }
		}

		public IModelID FrequencyRxID
		{
			get { return ConnectorModelPublisher.FrequencyRxID; }
		}

		public IModelID Ds1StatisticRxID
		{
			get { return DsnPdhModelPublisher.Ds1StatisticRxID; }
		}

		/// <summary>
		/// Same ID as ElectricalConnectorStatisticRxID under a second name; FreqOptStatisticRxID
		/// and InterfaceRxID below likewise repeat existing connector IDs.
		/// </summary>
		public IModelID FreqElectStatisticRxID
		{
			get { return ConnectorModelPublisher.ElectricalConnectorStatisticRxID; }
		}

		public IModelID FreqOptStatisticRxID
		{
			get { return ConnectorModelPublisher.OpticalConnectorStatisticRxID; }
		}

		public IModelID InterfaceRxID
		{
			get { return ConnectorModelPublisher.InterfaceSetupRxID; }
		}

		#endregion


		#region ISignalStructureAreaModelProvider

		/// <summary>
		/// An explicit implementation compiles only for an interface the class implements, so this
		/// interface and the summary provider below come in through the declared interfaces; both
		/// TestActivationID implementations return the same base-class ID.
		/// </summary>
		IModelID ISignalStructureAreaModelProvider.TestActivationID
		{
			get { return TestActivationID; }
		}

		#endregion

		IModelID INICSUEmulationSummaryModelProvider.TestActivationID
		{
			get { return TestActivationID; }
		}

		/// <summary>
		/// Exposes the base-class power-up and restore statistics ID through the summary provider
		/// interface.
		/// </summary>
		IModelID INICSUEmulationSummaryModelProvider.PowerUpAndRestoreStatisticsID
		{
			get { return PowerUpAndRestoreStatisticsID; }
		}
	}
}
