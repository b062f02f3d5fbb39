/*
 * Publishes the presentation models of a DSN/PDH BERT test scenario and hands their instrument and
 * model browsers to a child DSN/PDH publisher and to the connector, pattern, interface and clock
 * publishers of the base class. The sealed lifecycle overrides first acquire browsers, from the
 * model containers and from the current test template, and pass them on before activation; they
 * then create or clear model IDs and processors and call a matching virtual OnDsnPdh hook so
 * subclasses can add their own steps. Adaptive content reaches the scenario through a listener
 * whose actions set up, publish, unpublish and clean up the connector and DSN/PDH models for Tx
 * and Rx. Four flags record which directions were set up, so cleanup and unpublishing touch only
 * those. The instrument browsers must be acquired before pre-activation reads them.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using ITTDsnPdhBertFeatureBrowserTx =
    Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTDsnPdhBertFeatureBrowserTx;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Client.Topology;

using ITTDsnPdhBertFeatureBrowserRx =
    Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes.ITTDsnPdhBertFeatureBrowserRx;
using IDbSdtThresholdInjectionCtrl =
    Ralsanex.Protocol.Instrument.TFPatternTypes.IDbSdtThresholdInjectionCtrl;
using IDbSdtConfigurationRxCtrl =
    Ralsanex.Protocol.Instrument.TFPatternTypes.IDbSdtConfigurationRxCtrl;
using IDbSdtInjectionRxCtrl =
    Ralsanex.Protocol.Instrument.TFPatternTypes.IDbSdtInjectionRxCtrl;


namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Abstract base that subclasses finish by overriding the virtual OnDsnPdh and
    /// OnPublish/OnUnpublish hooks; the base lifecycle overrides are sealed, so those hooks are the
    /// only extension points for the shown steps.
    /// </summary>
    internal abstract class DsnPdhBertScenarioPresentationModelPublisher :
        TelecomModelPublisher,
        IDsnPdhBertScenarioPresentationModelPublisher, IDsnPdhBertScenarioAdaptiveContentModelProvider
    {
        /// <summary>
        /// Source of the scenario's adaptive content; pre-initialization registers it together with
        /// the listener below.
        /// </summary>
        private readonly IDsnPdhBertScenarioAdaptiveModelContentController
            m_dsnPdhBertScenarioAdaptiveContentController;

        /// <summary>
        /// Created with the instance; the initialize hooks later give it the setup, cleanup,
        /// publish and unpublish actions it invokes when content arrives or is withdrawn.
        /// </summary>
        private readonly IAdaptiveContentModelListener<IDsnPdhBertScenarioAdaptiveContent>
            m_dsnPdhBertDecoupledAcModelListener =
                new AdaptiveContentModelListener<IDsnPdhBertScenarioAdaptiveContent>();

        /// <summary>
        /// True once Tx connector models have been set up; CleanupConnectorModels resets it, and it
        /// guards the Tx connector unpublish and cleanup calls.
        /// </summary>
        private bool m_useTxConnector;

        /// <summary>
        /// Rx counterpart of m_useTxConnector.
        /// </summary>
        private bool m_useRxConnector;

        /// <summary>
        /// True once Tx DSN/PDH models have been set up; it guards the Tx DSN/PDH unpublish and
        /// cleanup calls and is reset on cleanup.
        /// </summary>
        private bool m_useTxDsnPdh;

        /// <summary>
        /// Rx counterpart of m_useTxDsnPdh.
        /// </summary>
        private bool m_useRxDsnPdh;

        /// <summary>
        /// Typed test template fetched when instrument resources are acquired and nulled when they
        /// are released; pre-activation dereferences it, so acquisition must come first.
        /// </summary>
        private ITTDsnPdhBertSetupCtrl m_testTemplate;

        /// <summary>
        /// Tx feature browser of the template's Main node; the Tx DSN/PDH, pattern, interface and
        /// connector browsers are taken from it.
        /// </summary>
        private ITTDsnPdhBertFeatureBrowserTx DsnPdhBertFeatureBrowserTx { get; set; }

        /// <summary>
        /// Rx feature browser of the template's Main node; the Rx browsers and the signal
        /// auto-detect browser come from it.
        /// </summary>
        private ITTDsnPdhBertFeatureBrowserRx DsnPdhBertFeatureBrowserRx { get; set; }

        /// <summary>
        /// Taken from the Rx side only; activation reads its statistic and injection IDs and its
        /// injection operation.
        /// </summary>
        private ITASignalAutoDetect SignalAutoDetectBrowser { get; set; }

        private ITFConnectorBrowserTx ConnectorTxBrowser { get; set; }

        private ITFConnectorBrowserRx ConnectorRxBrowser { get; set; }

        /// <summary>
        /// Source of the DSN/PDH test preference configuration ID and operation, also passed to the
        /// child publisher at pre-activation.
        /// </summary>
        private ITADsnPdhPersistentSettings DsnPdhPersistentSettingsBrowser { get; set; }

        /// <summary>
        /// Child publisher assigned once in the constructor; it is registered as an initializable
        /// and activable child, and most public IDs below are read from it.
        /// </summary>
        protected IDsnPdhPresentationModelPublisherTxRx DsnPdhModelPublisher { get; private set; }

        protected DsnPdhBertScenarioPresentationModelPublisher(
            OrganizationID testScenarioId,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
            IDsnPdhPresentationModelPublisherTxRx dsnPdhModelPublisher,
            IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
            IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
            ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
            IClockSyncModelPublisher clockSyncModelPublisher,
            IDsnPdhBertScenarioAdaptiveModelContentController dsnPdhBertScenarioAdaptiveModelContentController,
            IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController,
            DirectionConfiguration directionConfiguration)
            : base(
                testScenarioId,
                presentationFamily,
                directorPresentationResources,
                scenarioActivatorStatusAdaptiveContent,
                testCaseHandlerModelPublisher,
                connectorTxRxModelPublisher,
                clockSyncModelPublisher,
                patternTxRxModelPublisher,
                patternRxLiveAdaptiveContentModelController,
                directionConfiguration)
        {
            // The base constructor has already received these arguments when these checks run; a
            // null argument throws here.
            Guard.ThrowIfParamNull(dsnPdhModelPublisher, "dsnPdhModelPublisher");
            Guard.ThrowIfParamNull(connectorTxRxModelPublisher, "connectorTxRxModelPublisher");
            Guard.ThrowIfParamNull(patternTxRxModelPublisher, "patternTxRxModelPublisher");
            Guard.ThrowIfParamNull(testCaseHandlerModelPublisher, "testCaseHandlerModelPublisher");
            Guard.ThrowIfParamNull(
                dsnPdhBertScenarioAdaptiveModelContentController,
                "dsnPdhBertDecoupledAdaptiveModelContentController");
            // Stored only after every guard has passed, so a constructed instance always holds
            // non-null child and controller references.
            DsnPdhModelPublisher = dsnPdhModelPublisher;
            m_dsnPdhBertScenarioAdaptiveContentController =
                dsnPdhBertScenarioAdaptiveModelContentController;
        }

        /// <summary>
        /// Passes browsers from the scenario manager and director containers to the child
        /// publisher; the type checks let a container that lacks an interface be skipped.
        /// </summary>
        protected sealed override void OnTelecomAppAcquireAndBrowseClientResources()
        {
            var scenarioManagerModelBrowser = ScenarioManagerModelContainer as IDsnPdhBertScenarioManagerModelBrowser;
            if (scenarioManagerModelBrowser != null)
            {
                // When the container does not implement the browser interface, the child's
                // existing DSN/PDH model browser is left as is.
                DsnPdhModelPublisher.DsnPdhModelBrowser = scenarioManagerModelBrowser.DsnPdhModelBrowser;
            }


            var applicationGlobalizationModelBrowser =
                DirectorModelContainer as IApplicationGlobalizationModelBrowser;
            if (applicationGlobalizationModelBrowser != null)
            {
                DsnPdhModelPublisher.ApplicationGlobalizationModelBrowser =
                    applicationGlobalizationModelBrowser;
            }

            // Unlike the two guarded assignments above, this uses a plain as cast, so a container
            // without the interface sets the property to null.
            DsnPdhModelPublisher.GlobalInjectionModelBrowser =
                ScenarioManagerModelContainer as IGlobalInjectionModelBrowser;

            // The base class holds the direction configuration; the child needs its own copy
            // before it is activated.
            DsnPdhModelPublisher.DirectionConfiguration = DirectionConfiguration;
        }

        /// <summary>
        /// Clears the three browsers set on acquisition; DirectionConfiguration is left on the
        /// child.
        /// </summary>
        protected sealed override void OnTelecomAppCleanupAndReleaseClientResources()
        {
            DsnPdhModelPublisher.DsnPdhModelBrowser = null;
            DsnPdhModelPublisher.ApplicationGlobalizationModelBrowser = null;
            DsnPdhModelPublisher.GlobalInjectionModelBrowser = null;
        }

        /// <summary>
        /// The scenario registers itself as provider of the controller's content and attaches the
        /// listener; children are registered next, and the subclass hook runs last.
        /// </summary>
        protected sealed override void OnTelecomAppPreInitialize()
        {
            RegisterAdaptiveContent(
                m_dsnPdhBertScenarioAdaptiveContentController,
                this,
                null,
                m_dsnPdhBertDecoupledAcModelListener);

            // Makes the child DSN/PDH publisher take part in the initialize lifecycle.
            RegisterInitializableChildren();

            // Makes the child DSN/PDH publisher take part in the activate lifecycle.
            RegisterActivableChildren();

            OnDsnPdhTelecomAppPreInitialize();
        }

        /// <summary>
        /// Setup and cleanup are single actions and are replaced on each call, while publish and
        /// unpublish are lists that this appends to.
        /// </summary>
        protected sealed override void OnTelecomAppInitializeForModelIDs()
        {
            m_dsnPdhBertDecoupledAcModelListener.SetupAction =
                SetupModels;
            m_dsnPdhBertDecoupledAcModelListener.CleanupAction =
                CleanupModels;
            m_dsnPdhBertDecoupledAcModelListener.PublishModelsActionList.Add(
                PublishModelIDs);
            m_dsnPdhBertDecoupledAcModelListener.UnpublishModelsActionList.Add(
                UnpublishModelIDs);

            OnDsnPdhTelecomAppInitializeForModelIDs();
        }

        /// <summary>
        /// Adds the processor actions to the same lists the model-ID actions went into, so their
        /// position in each list follows the order the two initialize hooks are called in.
        /// </summary>
        protected sealed override void OnTelecomAppInitializeForProcessors()
        {
            m_dsnPdhBertDecoupledAcModelListener.PublishModelsActionList.Add(
                PublishProcessors);
            m_dsnPdhBertDecoupledAcModelListener.UnpublishModelsActionList.Add(
                UnpublishProcessors);

            OnDsnPdhTelecomAppInitializeForProcessors();
        }

        protected sealed override void OnTelecomAppUninitializeForModelIDs()
        {
            OnDsnPdhTelecomAppUninitializeForModelIDs();
        }

        protected sealed override void OnTelecomAppUninitializeForProcessors()
        {
            OnDsnPdhTelecomAppUninitializeForProcessors();
        }

        /// <summary>
        /// Reads the current template as the DSN/PDH BERT setup type and caches the Tx/Rx browser
        /// tree that the later lifecycle steps use.
        /// </summary>
        protected sealed override void OnTelecomAppAcquireAndBrowseInstrumentResources()
        {
            m_testTemplate = TestPortal.GetCurrentTestTemplateTyped<ITTDsnPdhBertSetupCtrl>();
            DsnPdhBertFeatureBrowserTx = m_testTemplate.Main.Tx;
            DsnPdhBertFeatureBrowserRx = m_testTemplate.Main.Rx;
            ConnectorTxBrowser = DsnPdhBertFeatureBrowserTx.Connector;
            ConnectorRxBrowser = DsnPdhBertFeatureBrowserRx.Connector;

            SignalAutoDetectBrowser = DsnPdhBertFeatureBrowserRx.SignalAutoDetect;

            // Persistent settings hang off the template itself, not off the Tx or Rx node.
            DsnPdhPersistentSettingsBrowser = m_testTemplate.TADsnPdhPersistentSettings;
        }

        /// <summary>
        /// Not sealed, unlike the other lifecycle overrides, so a subclass may replace it; it nulls
        /// every reference taken on acquisition.
        /// </summary>
        protected override void OnTelecomAppCleanupAndReleaseInstrumentResources()
        {
            m_testTemplate = null;
            DsnPdhBertFeatureBrowserTx = null;
            DsnPdhBertFeatureBrowserRx = null;
            ConnectorTxBrowser = null;
            ConnectorRxBrowser = null;

            SignalAutoDetectBrowser = null;

            DsnPdhPersistentSettingsBrowser = null;
        }

        /// <summary>
        /// Hands the cached browsers to each child publisher before activation; every one of them
        /// is read from the feature browsers acquired earlier.
        /// </summary>
        protected sealed override void OnTelecomAppPreActivate()
        {
            DsnPdhModelPublisher.DsnPdhRxBrowser = DsnPdhBertFeatureBrowserRx.DsnPdh;
            DsnPdhModelPublisher.DsnPdhTxBrowser = DsnPdhBertFeatureBrowserTx.DsnPdh;
            SetPatternTxBrowser(DsnPdhBertFeatureBrowserTx.Pattern);
            SetPatternRxBrowser(DsnPdhBertFeatureBrowserRx.Pattern);
            SetConnectorTxBrowser(ConnectorTxBrowser);
            SetConnectorRxBrowser(ConnectorRxBrowser);
            SetInterfaceTxBrowser(DsnPdhBertFeatureBrowserTx.Interface);
            SetInterfaceRxBrowser(DsnPdhBertFeatureBrowserRx.Interface);
            // The clock sync publisher gets the whole template rather than one of its feature
            // browsers.
            SetClockSyncBrowser(m_testTemplate);

            DsnPdhModelPublisher.DsnPdhPersistentSettingsBrowser = DsnPdhPersistentSettingsBrowser;

            IDsnPdhCapabilities dsnPdhCapabilities = ModuleCapabilities.GetCapabilities<IDsnPdhCapabilities>();
            // When the module reports no DSN/PDH capabilities, this throws before the child is
            // given them and before the subclass hook runs.
            Guard.ThrowIfParamNull(dsnPdhCapabilities, "dsnPdhCapabilities");
            DsnPdhModelPublisher.DsnPdhCapabilities = dsnPdhCapabilities;
            // Called last, so the subclass sees every browser and the capabilities already in
            // place.
            OnDsnPdhTelecomAppPreActivate(m_testTemplate);
        }

        /// <summary>
        /// The MS OH injection ID is cleared first; because the subclass hook runs after this and
        /// the property has a public setter, a subclass can still assign it.
        /// </summary>
        protected sealed override void OnTelecomAppActivateForModelIDs()
        {
            MsOhInjectionID = null;
            // Each ID is created from an instrument-side ID exposed by the cached browsers.
            DsnPdhTestPreferencesID =
                InstrumentModelPublicationFactory.CreateModelID(
                    DsnPdhPersistentSettingsBrowser.ConfigurationID);
            SignalAutoDetectStatisticRxID =
                InstrumentModelPublicationFactory.CreateModelID(
                    SignalAutoDetectBrowser.StatisticID);
            SignalAutoDetectInjectionID =
                InstrumentModelPublicationFactory.CreateModelID(
                    SignalAutoDetectBrowser.InjectionID);
            OnDsnPdhTelecomAppActivateForModelIDs();
        }

        /// <summary>
        /// Matches the model-ID activation: the MS OH injection is cleared, the operations are
        /// taken from the browsers, and the subclass hook runs last.
        /// </summary>
        protected sealed override void OnTelecomAppActivateForProcessors()
        {
            MsOhInjection = null;
            DsnPdhTestPreferences = DsnPdhPersistentSettingsBrowser.ConfigurationOperation;
            SignalAutoDetectInjectionOperation = SignalAutoDetectBrowser.InjectionOperation;
            OnDsnPdhTelecomAppActivateForProcessors();
        }

        protected sealed override void OnTelecomAppPostActivate()
        {
            OnDsnPdhTelecomAppPostActivate();
        }

        /// <summary>
        /// The subclass hook runs before the capabilities and the MS OH injection are cleared, so
        /// it can still read them; this reverses the order used in pre-activation.
        /// </summary>
        protected sealed override void OnTelecomAppPostDeactivate()
        {
            OnDsnPdhTelecomAppPostDeactivate();
            DsnPdhModelPublisher.DsnPdhCapabilities = null;
            MsOhInjection = null;
            MsOhInjectionID = null;
        }

        /// <summary>
        /// The hook runs first so that subclasses still see the IDs before they are nulled.
        /// </summary>
        protected sealed override void OnTelecomAppDeactivateForModelIDs()
        {
            OnDsnPdhTelecomAppDeactivateForModelIDs();
            DsnPdhTestPreferencesID = null;
            SignalAutoDetectStatisticRxID = null;
            SignalAutoDetectInjectionID = null;
        }

        /// <summary>
        /// The operations are nulled only after the subclass hook has run.
        /// </summary>
        protected sealed override void OnTelecomAppDeactivateForProcessors()
        {
            OnDsnPdhTelecomAppDeactivateForProcessors();
            DsnPdhTestPreferences = null;
            SignalAutoDetectInjectionOperation = null;
        }

        private void RegisterInitializableChildren()
        {
            RegisterChildInitializable(DsnPdhModelPublisher);
        }

        private void RegisterActivableChildren()
        {
            RegisterChildActivable(DsnPdhModelPublisher);
        }

        /// <summary>
        /// Runs when adaptive content arrives: the subclass step first, then connector models, then
        /// DSN/PDH models.
        /// </summary>
        private void SetupModels(IDsnPdhBertScenarioAdaptiveContent content)
        {
            OnSetupModels(content);
            SetupConnectorModels(content.TxConnector, content.RxConnector);
            SetupDsnPdhModels(content.TxDsnPdh, content.RxDsnPdh);
        }

        /// <summary>
        /// Cleans up in the reverse order of SetupModels, with the subclass step last.
        /// </summary>
        private void CleanupModels()
        {
            CleanupConnectorModels();
            CleanupDsnPdhModels();
            OnCleanupModels();
        }

        /// <summary>
        /// Publishes in the same order as SetupModels, using the same content's Tx/Rx parts.
        /// </summary>
        private void PublishModelIDs(IDsnPdhBertScenarioAdaptiveContent content)
        {
            OnPublishModelIDs(content);
            PublishConnectorModelIDs(content.TxConnector, content.RxConnector);
            PublishDsnPdhModelIDs(content.TxDsnPdh, content.RxDsnPdh);
        }

        private void PublishProcessors(IDsnPdhBertScenarioAdaptiveContent content)
        {
            OnPublishProcessors(content);
            PublishConnectorProcessors(content.TxConnector, content.RxConnector);
            PublishDsnPdhProcessors(content.TxDsnPdh, content.RxDsnPdh);
        }

        /// <summary>
        /// Unpublishes in the reverse order of PublishModelIDs, with DSN/PDH first and the subclass
        /// step last.
        /// </summary>
        private void UnpublishModelIDs()
        {
            UnpublishDsnPdhModelIDs();
            UnpublishConnectorModelIDs();
            OnUnpublishModelIDs();
        }

        /// <summary>
        /// Same reverse order as UnpublishModelIDs, applied to processors.
        /// </summary>
        private void UnpublishProcessors()
        {
            UnpublishDsnPdhProcessors();
            UnpublishConnectorProcessors();
            OnUnpublishProcessors();
        }

        /// <summary>
        /// A null content part means that direction is not used; its flag stays false and it is
        /// skipped by every later cleanup and unpublish call.
        /// </summary>
        private void SetupDsnPdhModels(
            IDsnPdhAdaptiveContent txAdaptiveContent,
            IDsnPdhAdaptiveContent rxAdaptiveContent)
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
        /// Each flag is reset after cleanup, so a second call does nothing until setup runs again.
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
        /// Each direction falls back to the other's content. For example, with Tx null and Rx
        /// content R, both Tx and Rx connector models are set up from R and both flags become true;
        /// with both null, nothing is set up.
        /// </summary>
        private void SetupConnectorModels(
            IConnectorInterfaceAdaptiveContent txAdaptiveContent,
            IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
        {
            IConnectorInterfaceAdaptiveContent commonAdaptiveContent = txAdaptiveContent ?? rxAdaptiveContent;
            if (commonAdaptiveContent != null)
            {
                // The electrical browser is handed to the connector publisher before its setup
                // call.
                ConnectorModelPublisher.TxElectricalBrowser = ConnectorTxBrowser.Electrical;
                ConnectorModelPublisher.SetupConnectorTxModels(commonAdaptiveContent);
                m_useTxConnector = true;
            }
            IConnectorInterfaceAdaptiveContent commonAdaptiveContent2 = rxAdaptiveContent ?? txAdaptiveContent;
            if (commonAdaptiveContent2 != null)
            {
                ConnectorModelPublisher.RxElectricalBrowser = ConnectorRxBrowser.Electrical;
                ConnectorModelPublisher.SetupConnectorRxModels(commonAdaptiveContent2);
                m_useRxConnector = true;
            }
        }

        /// <summary>
        /// The electrical browser is released only after that direction's models have been cleaned
        /// up.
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
        /// Uses the same Tx/Rx fallback as SetupConnectorModels, so the directions published match
        /// the ones that were set up.
        /// </summary>
        private void PublishConnectorModelIDs(
            IConnectorInterfaceAdaptiveContent txAdaptiveContent,
            IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
        {
            IConnectorInterfaceAdaptiveContent commonAdaptiveContent = txAdaptiveContent ?? rxAdaptiveContent;
            if (commonAdaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorTxModelIDs(commonAdaptiveContent);
            }
            IConnectorInterfaceAdaptiveContent commonAdaptiveContent2 = rxAdaptiveContent ?? txAdaptiveContent;
            if (commonAdaptiveContent2 != null)
            {
                ConnectorModelPublisher.PublishConnectorRxModelIDs(commonAdaptiveContent2);
            }
        }

        /// <summary>
        /// Same fallback rule as PublishConnectorModelIDs, applied to processors.
        /// </summary>
        private void PublishConnectorProcessors(
            IConnectorInterfaceAdaptiveContent txAdaptiveContent,
            IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
        {
            IConnectorInterfaceAdaptiveContent commonAdaptiveContent = txAdaptiveContent ?? rxAdaptiveContent;
            if (commonAdaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorTxProcessors(commonAdaptiveContent);
            }
            IConnectorInterfaceAdaptiveContent commonAdaptiveContent2 = rxAdaptiveContent ?? txAdaptiveContent;
            if (commonAdaptiveContent2 != null)
            {
                ConnectorModelPublisher.PublishConnectorRxProcessors(commonAdaptiveContent2);
            }
        }

        /// <summary>
        /// Guarded by the setup flags rather than by content, because nothing is passed in at
        /// unpublish time.
        /// </summary>
        private void UnpublishConnectorModelIDs()
        {
            if (m_useTxConnector)
            {
                ConnectorModelPublisher.UnpublishConnectorTxModelIDs();
            }
            if (m_useRxConnector)
            {
                ConnectorModelPublisher.UnpublishConnectorRxModelIDs();
            }
        }

        private void UnpublishConnectorProcessors()
        {
            if (m_useTxConnector)
            {
                ConnectorModelPublisher.UnpublishConnectorTxProcessors();
            }
            if (m_useRxConnector)
            {
                ConnectorModelPublisher.UnpublishConnectorRxProcessors();
            }
        }

        /// <summary>
        /// Unlike the connector methods, DSN/PDH has no fallback: a null part skips that direction
        /// only.
        /// </summary>
        private void PublishDsnPdhModelIDs(
            IDsnPdhAdaptiveContent txAdaptiveContent,
            IDsnPdhAdaptiveContent rxAdaptiveContent)
        {
            if (txAdaptiveContent != null)
            {
                DsnPdhModelPublisher.PublishDsnPdhTxModelIDs(txAdaptiveContent);
            }
            if (rxAdaptiveContent != null)
            {
                DsnPdhModelPublisher.PublishDsnPdhRxModelIDs(rxAdaptiveContent);
            }
        }

        private void PublishDsnPdhProcessors(
            IDsnPdhAdaptiveContent txAdaptiveContent,
            IDsnPdhAdaptiveContent rxAdaptiveContent)
        {
            if (txAdaptiveContent != null)
            {
                DsnPdhModelPublisher.PublishDsnPdhTxProcessors(txAdaptiveContent);
            }
            if (rxAdaptiveContent != null)
            {
                DsnPdhModelPublisher.PublishDsnPdhRxProcessors(rxAdaptiveContent);
            }
        }

        /// <summary>
        /// Relies on the flags set during setup; cleanup resets those flags, so unpublishing after
        /// cleanup does nothing.
        /// </summary>
        private void UnpublishDsnPdhModelIDs()
        {
            if (m_useTxDsnPdh)
            {
                DsnPdhModelPublisher.UnpublishDsnPdhTxModelIDs();
            }
            if (m_useRxDsnPdh)
            {
                DsnPdhModelPublisher.UnpublishDsnPdhRxModelIDs();
            }
        }

        private void UnpublishDsnPdhProcessors()
        {
            if (m_useTxDsnPdh)
            {
                DsnPdhModelPublisher.UnpublishDsnPdhTxProcessors();
            }
            if (m_useRxDsnPdh)
            {
                DsnPdhModelPublisher.UnpublishDsnPdhRxProcessors();
            }
        }

        /// <summary>
        ///     DSN/PDH Tx setup identifier.
        /// </summary>
        public IModelID DsnPdhSetupTxID
        {
            get
            {
                // Read from the child publisher on each access and not cached here, so the value
                // is whatever the child holds at that moment.
                return DsnPdhModelPublisher.DsnPdhSetupTxID;
            }
        }

        /// <summary>
        ///     Get DSN/PDH Capabilities.
        /// </summary>
        public IDsnPdhCapabilities DsnPdhCapabilities
        {
            get
            {
                // The child publisher holds this from pre-activation until post-deactivation
                // clears it; outside that span it returns null.
                return DsnPdhModelPublisher.DsnPdhCapabilities;
            }
        }

        /// <summary>
        ///     Gets the layer and mapping globalization processor.
        /// </summary>
        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            get
            {
                return DsnPdhModelPublisher.LayerAndMappingGlobalizationProcessor;
            }
        }

        /// <summary>
        ///     DSN/PDH Rx setup identifier.
        /// </summary>
        public IModelID DsnPdhSetupRxID
        {
            get
            {
                return DsnPdhModelPublisher.DsnPdhSetupRxID;
            }
        }



        /// <summary>
        ///     Gets the pattern configuration model provider.
        /// </summary>
        public IPatternConfigurationModelProvider PatternConfigurationModelProvider
        {
            get
            {
                // Exposes the base class's pattern publisher through the provider interface.
                return PatternModelPublisher;
            }
        }

        /// <summary>
        /// Empty by default; each OnDsnPdh hook is called by the sealed lifecycle override of the
        /// matching name.
        /// </summary>
        protected virtual void OnDsnPdhTelecomAppInitializeForModelIDs()
        {
        }

        protected virtual void OnDsnPdhTelecomAppInitializeForProcessors()
        {
        }

        protected virtual void OnDsnPdhTelecomAppUninitializeForModelIDs()
        {
        }

        protected virtual void OnDsnPdhTelecomAppUninitializeForProcessors()
        {
        }

        protected virtual void OnDsnPdhTelecomAppPreInitialize()
        {
        }

        /// <summary>
        /// Receives the cached template; by this point pre-activation has already read its Tx and
        /// Rx browsers.
        /// </summary>
        protected virtual void OnDsnPdhTelecomAppPreActivate(ITTDsnPdhBertSetupCtrl testTemplate)
        {
        }

        protected virtual void OnDsnPdhTelecomAppActivateForModelIDs()
        {
        }

        protected virtual void OnDsnPdhTelecomAppActivateForProcessors()
        {
        }

        protected virtual void OnDsnPdhTelecomAppPostActivate()
        {
        }

        protected virtual void OnDsnPdhTelecomAppPostDeactivate()
        {
        }

        protected virtual void OnDsnPdhTelecomAppDeactivateForModelIDs()
        {
        }

        protected virtual void OnDsnPdhTelecomAppDeactivateForProcessors()
        {
        }

        /// <summary>
        /// Called before the connector and DSN/PDH model IDs are published, with the same content.
        /// </summary>
        protected virtual void OnPublishModelIDs(IDsnPdhBertScenarioAdaptiveContent content)
        {
        }

        /// <summary>
        /// Called before the connector and DSN/PDH processors are published.
        /// </summary>
        protected virtual void OnPublishProcessors(
            IDsnPdhBertScenarioAdaptiveContent content)
        {
        }

        /// <summary>
        /// Called after the DSN/PDH and connector model IDs have been unpublished.
        /// </summary>
        protected virtual void OnUnpublishModelIDs()
        {
        }

        /// <summary>
        /// Called after the DSN/PDH and connector processors have been unpublished.
        /// </summary>
        protected virtual void OnUnpublishProcessors()
        {
        }

        /// <summary>
        /// Called first in SetupModels with the arriving content.
        /// </summary>
        protected void OnSetupModels(IDsnPdhBertScenarioAdaptiveContent content)
        {
        }

        /// <summary>
        /// Called last in CleanupModels, after the connector and DSN/PDH models have been cleaned
        /// up.
        /// </summary>
        protected void OnCleanupModels()
        {
        }

        /// <summary>
        ///     DSN/PDH setup identifier.
        /// </summary>
        public IModelID DsnPdhSetupID
        {
            get
            {
                return DsnPdhModelPublisher.DsnPdhSetupID;
            }
        }

        /// <summary>
        ///     E4.
        /// </summary>
        public IModelID E4StatisticRxID
        {
            get
            {
                // Like the other statistic IDs here, this is forwarded from the child publisher on
                // each read.
                return DsnPdhModelPublisher.E4StatisticRxID;
            }
        }

        /// <summary>
        ///     E3.
        /// </summary>
        public IModelID E3StatisticRxID
        {
            get
            {
                return DsnPdhModelPublisher.E3StatisticRxID;
            }
        }

        /// <summary>
        ///     E2.
        /// </summary>
        public IModelID E2StatisticRxID
        {
            get
            {
                return DsnPdhModelPublisher.E2StatisticRxID;
            }
        }

        /// <summary>
        ///     E1.
        /// </summary>
        public IModelID E1StatisticRxID
        {
            get
            {
                return DsnPdhModelPublisher.E1StatisticRxID;
            }
        }

        /// <summary>
        ///     DS3.
        /// </summary>
        public IModelID Ds3StatisticRxID
        {
            get
            {
                return DsnPdhModelPublisher.Ds3StatisticRxID;
            }
        }

        /// <summary>
        ///     DS1.
        /// </summary>
        public IModelID Ds1StatisticRxID
        {
            get
            {
                return DsnPdhModelPublisher.Ds1StatisticRxID;
            }
        }

        /// <summary>
        /// Has a protected setter, so subclasses set these three pattern controls; nothing here
        /// assigns them.
        /// </summary>
        public IDbSdtThresholdInjectionCtrl PatternSdtThresholdInjection2 { get; protected set; }

        public IDbSdtConfigurationRxCtrl PatternSdtConfiguration2 { get; protected set; }

        public IDbSdtInjectionRxCtrl PatternSdtInjection2 { get; protected set; }

        public IDbSonetSdhPersistentSettingsCtrl SonetSdhTestPreferences { get; private set; }

        /// <summary>
        /// Overrides a base property, with the setter left public.
        /// </summary>
        public override IModelID SonetSdhTestPreferencesID { get; set; }

        /// <summary>
        /// Assigned from the persistent settings browser during processor activation and nulled
        /// during processor deactivation.
        /// </summary>
        public IDbDsnPdhPersistentSettingsCtrl DsnPdhTestPreferences { get; private set; }

        /// <summary>
        /// Created during model-ID activation and nulled during model-ID deactivation.
        /// </summary>
        public IModelID DsnPdhTestPreferencesID { get; private set; }

        /// <summary>
        /// Nulled at processor activation and at post-deactivation; a subclass can set it through
        /// the protected setter.
        /// </summary>
        public IDbMsOhInjectionCtrl MsOhInjection { get; protected set; }

        public override IModelID MsOhInjectionID { get; set; }

        public IModelID ElectricalConnectorSignalAutoDetectStatisticRxID
        {
            get
            {
                // Comes from the connector publisher, unlike the DS1 and DS3 auto-detect IDs,
                // which come from the DSN/PDH child.
                return ConnectorModelPublisher.ElectricalConnectorSignalAutoDetectStatisticRxID;
            }
        }

        public IModelID Ds1SignalAutoDetectStatisticRxID
        {
            get
            {
                return DsnPdhModelPublisher.Ds1SignalAutoDetectStatisticRxID;
            }
        }

        public IModelID Ds3SignalAutoDetectStatisticRxID
        {
            get
            {
                return DsnPdhModelPublisher.Ds3SignalAutoDetectStatisticRxID;
            }
        }

        public IModelID PatternSignalAutoDetectStatisticRxID
        {
            get
            {
                // Comes from the base class's pattern publisher.
                return PatternModelPublisher.PatternSignalAutoDetectStatisticRxID;
            }
        }

        /// <summary>
        /// Created from the Rx signal auto-detect browser during model-ID activation and nulled on
        /// model-ID deactivation.
        /// </summary>
        public IModelID SignalAutoDetectStatisticRxID { get; private set; }

        public IModelID SignalAutoDetectInjectionID { get; private set; }

        /// <summary>
        /// Taken from the auto-detect browser during processor activation and nulled on processor
        /// deactivation.
        /// </summary>
        public IDbSignalAutoDetectInjectionCtrl SignalAutoDetectInjectionOperation { get; private set; }

        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get
            {
                // Explicit interface implementation that returns the base class's TestActivationID
                // to callers that use the interface.
                return TestActivationID;
            }
        }

        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get
            {
                // Explicit implementation that returns the base class's expert-mode injection ID.
                return ExpertModeInjectionID;
            }
        }

        IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get
            {
                // Explicit implementation that returns the base class's expert-mode injection
                // control.
                return ExpertModeInjection;
            }
        }
    }
}
