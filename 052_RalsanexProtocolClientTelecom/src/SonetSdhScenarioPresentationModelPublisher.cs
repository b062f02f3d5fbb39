/*
 * Drives the model publication lifecycle of a SONET/SDH BERT test scenario. It takes instrument
 * browsers from the current test template and hands them to the SONET/SDH, connector, pattern,
 * interface and clock-sync publishers. Instrument and client resources are first acquired into
 * private browser properties and the shared SonetSdhModelPublisher. Pre-activation then passes
 * those browsers on, and activation creates the persistent-settings and MS overhead injection IDs
 * and controls. Model setup and publication go through an adaptive content listener, which later
 * calls SetupModels, CleanupModels and the publish/unpublish actions with the current content.
 * Derived scenarios extend each phase through empty virtual hooks that the sealed overrides call
 * at fixed points.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;


namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Abstract scenario publisher for SONET/SDH BERT test templates; it also provides itself as
    /// the model provider when its adaptive content is registered in pre-initialize.
    /// </summary>
    internal abstract class SonetSdhScenarioPresentationModelPublisher : TelecomModelPublisher, 
                                                                          ISonetSdhScenarioPresentationModelPublisher, ISonetSdhBertScenarioAdaptiveContentModelProvider
    {
        #region Private members

        /// <summary>
        /// Controller passed to RegisterAdaptiveContent in pre-initialize together with the
        /// listener below; it is guarded against null in the constructor.
        /// </summary>
        private readonly ISonetSdhBertScenarioAdaptiveModelContentController m_sonetSdhBertScenarioAdaptiveContentController;
        /// <summary>
        /// Listener created with the instance, so the initialize phases can attach actions to it.
        /// Its SetupAction, CleanupAction and publish/unpublish lists receive the content-driven
        /// methods of this class.
        /// </summary>
        private readonly IAdaptiveContentModelListener<ISonetSdhBertScenarioAdaptiveContent> m_sonetSdhBertDecoupledAcModelListener = new AdaptiveContentModelListener<ISonetSdhBertScenarioAdaptiveContent>();

        /// <summary>
        /// The four flags record which Tx/Rx connector and SONET/SDH sides were set up from
        /// adaptive content. Cleanup and unpublish act only on sides whose flag is set, and cleanup
        /// resets each flag to false.
        /// </summary>
        private bool m_useTxConnector;
        private bool m_useRxConnector;
        private bool m_useTxSonetSdh;
        private bool m_useRxSonetSdh;

        /// <summary>
        /// Current BERT setup template, fetched during instrument acquisition; every browser below
        /// is read from it.
        /// </summary>
        private ITTSonetSdhBertSetupCtrl TestTemplate { get; set; }

        protected ITTSonetSdhBertFeatureBrowserTx SonetSdhBertFeatureBrowserTx { get; private set; }
        protected ITTSonetSdhBertFeatureBrowserRx SonetSdhBertFeatureBrowserRx { get; private set; }

        private ITARsMsBrowserTx RsMsTxBrowser { get; set; }
        private ITAMsTx MsTxBrowser { get; set; }
        private ITFConnectorBrowserRx ConnectorRxBrowser { get; set; }
        private ITFConnectorBrowserTx ConnectorTxBrowser { get; set; }
        private ITASonetSdhPersistentSettings SonetSdhPersistentSettings { get; set; }
        
        /// <summary>
        /// Shared SONET/SDH publisher from the constructor; the class reads its IDs, gives it
        /// browsers and registers it as an initializable and activable child.
        /// </summary>
        protected ISonetSdhModelPublisherTxRx SonetSdhModelPublisher { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Passes the shared publishers to the base class and keeps the SONET/SDH publisher and the
        /// adaptive content controller for its own use. A null value for any guarded argument
        /// throws before anything is stored.
        /// </summary>
        protected SonetSdhScenarioPresentationModelPublisher(OrganizationID testScenarioId, ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources directorPresentationResources, IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
            ISonetSdhModelPublisherTxRx sonetSdhModelPublisher, IConnectorTxRxModelPublisher connectorTxRxModelPublisher, IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
            ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher, IClockSyncModelPublisher clockSyncModelPublisher, ISonetSdhBertScenarioAdaptiveModelContentController sonetSdhBertScenarioAdaptiveModelContentController,
            IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController, DirectionConfiguration directionConfiguration) : base(testScenarioId, presentationFamily, directorPresentationResources, 
            scenarioActivatorStatusAdaptiveContent, testCaseHandlerModelPublisher, connectorTxRxModelPublisher, clockSyncModelPublisher, patternTxRxModelPublisher, patternRxLiveAdaptiveContentModelController, directionConfiguration)
        {
            Guard.ThrowIfParamNull(sonetSdhModelPublisher, "sonetSdhModelPublisher");

            Guard.ThrowIfParamNull(connectorTxRxModelPublisher, "connectorTxRxModelPublisher");
            Guard.ThrowIfParamNull(patternTxRxModelPublisher, "patternTxRxModelPublisher");
            Guard.ThrowIfParamNull(testCaseHandlerModelPublisher, "testCaseHandlerModelPublisher");
            Guard.ThrowIfParamNull(sonetSdhBertScenarioAdaptiveModelContentController, "sonetSdhBertDecoupledAdaptiveModelContentController");

            SonetSdhModelPublisher = sonetSdhModelPublisher;

            m_sonetSdhBertScenarioAdaptiveContentController = sonetSdhBertScenarioAdaptiveModelContentController;
        }
        #endregion

        #region Privates

        /// <summary>
        /// Reads the template through a cast of TestPortal to ICtrlTestPortalSetup, so a portal
        /// without that interface fails with an invalid cast. All later browser lookups depend on
        /// the Tx and Rx feature browsers taken here.
        /// </summary>
        protected override void OnTelecomAppAcquireAndBrowseInstrumentResources()
        {
            TestTemplate = ((ICtrlTestPortalSetup)TestPortal).GetCurrentTestTemplateTyped<ITTSonetSdhBertSetupCtrl>();
            

            SonetSdhBertFeatureBrowserTx = TestTemplate.Tx;
            SonetSdhBertFeatureBrowserRx = TestTemplate.Rx;

            // The MS browser is reached through the RS/MS Tx browser; activation later reads the
            // MS overhead injection ID and operation from it.
            RsMsTxBrowser = SonetSdhBertFeatureBrowserTx.SonetSdh.RsMs;
            MsTxBrowser = RsMsTxBrowser.Ms;

            ConnectorRxBrowser = SonetSdhBertFeatureBrowserRx.Connector;
            ConnectorTxBrowser = SonetSdhBertFeatureBrowserTx.Connector;

            // Source of the SONET/SDH persistent-settings ID and control created during
            // activation.
            SonetSdhPersistentSettings = TestTemplate.TASonetSdhPersistentSettings;
        }

        /// <summary>
        /// Drops every reference taken in OnTelecomAppAcquireAndBrowseInstrumentResources, so using
        /// any browser after this without a new acquisition causes a null reference.
        /// </summary>
        protected override void OnTelecomAppCleanupAndReleaseInstrumentResources()
        {
            TestTemplate = null;

            SonetSdhBertFeatureBrowserTx = null;
            SonetSdhBertFeatureBrowserRx = null;

            RsMsTxBrowser = null;
            MsTxBrowser = null;

            ConnectorRxBrowser = null;
            ConnectorTxBrowser = null;

            SonetSdhPersistentSettings = null;
        }

        /// <summary>
        /// Both containers are read with 'as', so a container that lacks the interface yields null.
        /// The SONET/SDH and globalization browsers are assigned only when their cast succeeds.
        /// </summary>
        protected override void OnTelecomAppAcquireAndBrowseClientResources()
        {
            var scenarioManagerModelBrowser = ScenarioManagerModelContainer as ISonetSdhBertScenarioManagerModelBrowser;
            if (scenarioManagerModelBrowser != null)
                SonetSdhModelPublisher.SonetSdhModelBrowser = scenarioManagerModelBrowser.SonetSdhModelBrowser;

            var directorGlobalizationModelBrowser = DirectorModelContainer as IApplicationGlobalizationModelBrowser;
            if (directorGlobalizationModelBrowser != null)
                SonetSdhModelPublisher.ApplicationGlobalizationModelBrowser = directorGlobalizationModelBrowser;

            // Assigned without a check, so the global injection browser becomes null when the
            // scenario manager container does not implement IGlobalInjectionModelBrowser.
            SonetSdhModelPublisher.GlobalInjectionModelBrowser = ScenarioManagerModelContainer as IGlobalInjectionModelBrowser;

            // The rest of the browsers should have been setup when the main navigators setup their browsers
            SonetSdhModelPublisher.DirectionConfiguration = DirectionConfiguration;
        }

        /// <summary>
        /// Clears the three browsers assigned during client acquisition; DirectionConfiguration is
        /// left on the publisher.
        /// </summary>
        protected override void OnTelecomAppCleanupAndReleaseClientResources()
        {
            SonetSdhModelPublisher.SonetSdhModelBrowser = null;
            SonetSdhModelPublisher.ApplicationGlobalizationModelBrowser = null;
            SonetSdhModelPublisher.GlobalInjectionModelBrowser = null;
        }

        /// <summary>
        /// Telecom application setup - pre-initialize phase.
        /// </summary>
        /// <remarks>
        /// The application inherits from IModelProvider / IControlProvider 
        /// and must implement this, so that other "children" can use the 
        /// scenario application to get references to models and controls.
        /// </remarks>
        protected sealed override void OnTelecomAppPreInitialize()
        {
            // Registers this instance as the provider for the controller, with the listener that
            // will receive the setup, cleanup and publish callbacks attached during the initialize
            // phases.
            RegisterAdaptiveContent(m_sonetSdhBertScenarioAdaptiveContentController, this, null, m_sonetSdhBertDecoupledAcModelListener);
            RegisterInitializableChildren();
            RegisterActivableChildren();

            OnSonetDsnTelecomAppPreInitialize();
        }

        /// <summary>
        /// Attaches the setup and cleanup callbacks and appends model ID publish and unpublish to
        /// the listener's lists; the processor actions are appended to the same lists in
        /// OnTelecomAppInitializeForProcessors.
        /// </summary>
        protected sealed override void OnTelecomAppInitializeForModelIDs()
        {
            m_sonetSdhBertDecoupledAcModelListener.SetupAction = SetupModels;
            m_sonetSdhBertDecoupledAcModelListener.CleanupAction = CleanupModels;
            m_sonetSdhBertDecoupledAcModelListener.PublishModelsActionList.Add(PublishModelIDs);
            m_sonetSdhBertDecoupledAcModelListener.UnpublishModelsActionList.Add(UnpublishModelIDs);
        }

        /// <summary>
        /// Telecom application setup - initialize processor phase.
        /// </summary>
        /// <remarks>
        /// Registers the processor publication and unpublication actions
        /// on the adaptive content model listener.
        /// </remarks>
        protected sealed override void OnTelecomAppInitializeForProcessors()
        {
            m_sonetSdhBertDecoupledAcModelListener.PublishModelsActionList.Add(PublishProcessors);
            m_sonetSdhBertDecoupledAcModelListener.UnpublishModelsActionList.Add(UnpublishProcessors);
        }

        /// <summary>
        /// Application/Scenario activation - pre-activation phase. Hooking up of instrument/control streams.
        /// Nothing else should be performed
        /// 
        /// No DB persistency should occur in the PreActivation phase!!
        /// </summary>
        protected sealed override void OnTelecomAppPreActivate()
        {
            SonetSdhModelPublisher.SonetSdhRxBrowser = SonetSdhBertFeatureBrowserRx.SonetSdh;
            SonetSdhModelPublisher.SonetSdhTxBrowser = SonetSdhBertFeatureBrowserTx.SonetSdh;

            SetPatternTxBrowser(SonetSdhBertFeatureBrowserTx.Pattern);
            SetPatternRxBrowser(SonetSdhBertFeatureBrowserRx.Pattern);

            SetConnectorTxBrowser(SonetSdhBertFeatureBrowserTx.Connector);
            SetConnectorRxBrowser(SonetSdhBertFeatureBrowserRx.Connector);

            SetInterfaceTxBrowser(SonetSdhBertFeatureBrowserTx.Interface);
            SetInterfaceRxBrowser(SonetSdhBertFeatureBrowserRx.Interface);

            // The whole template is given to clock sync and to the derived hook, not just one of
            // its Tx or Rx browsers.
            SetClockSyncBrowser(TestTemplate);
            OnSonetDsnTelecomAppPreActivate(TestTemplate);
        }

        /// <summary>
        /// Only the first entry of the MS overhead injection ID collection is used; an empty
        /// collection fails at index 0. The base IDs are set before the derived hook runs, so
        /// overrides can read them.
        /// </summary>
        protected sealed override void OnTelecomAppActivateForModelIDs()
        {
            MsOhInjectionID = InstrumentModelPublicationFactory.CreateModelID(MsTxBrowser.MsOhInjectionID[0]);

            SonetSdhTestPreferencesID = InstrumentModelPublicationFactory.CreateModelID(SonetSdhPersistentSettings.ConfigurationID);

            OnSonetDsnTelecomAppActivateForIDs();
        }

        /// <summary>
        /// Uses the same first index as the ID phase, so the injection control matches
        /// MsOhInjectionID.
        /// </summary>
        protected sealed override void OnTelecomAppActivateForProcessors()
        {
            MsOhInjection = MsTxBrowser.MsOhInjectionOperation[0];
            SonetSdhTestPreferences = SonetSdhPersistentSettings.ConfigurationOperation;

            OnSonetDsnTelecomAppActivateForProcessors();
        }

        protected sealed override void OnTelecomAppPostActivate()
        {
            OnSonetDsnTelecomAppPostActivate();
        }

        protected sealed override void OnTelecomAppPostDeactivate()
        {
            OnSonetDsnTelecomAppPostDeactivate();
        }

        /// <summary>
        /// Deactivation runs the derived hook first and then clears the IDs, the reverse of
        /// activation, so overrides still see the IDs during their own cleanup.
        /// </summary>
        protected sealed override void OnTelecomAppDeactivateForModelIDs()
        {
            OnSonetDsnTelecomAppDeactivateForIDs();

            SonetSdhTestPreferencesID = null;

            MsOhInjectionID = null;
        }

        /// <summary>
        /// Mirrors the ID deactivation order: the derived hook runs while MsOhInjection and
        /// SonetSdhTestPreferences are still set.
        /// </summary>
        protected sealed override void OnTelecomAppDeactivateForProcessors()
        {
            OnSonetDsnTelecomAppDeactivateforCtrls();

            MsOhInjection = null;

            SonetSdhTestPreferences = null;
        }
        #endregion

        #region Class specific methods

        /// <summary>
        /// The same SONET/SDH publisher is registered both as an initializable and as an activable
        /// child, so the base lifecycle drives it through both kinds of phases.
        /// </summary>
        private void RegisterInitializableChildren()
        {
            RegisterChildInitializable(SonetSdhModelPublisher);
        }

        private void RegisterActivableChildren()
        {
            RegisterChildActivable(SonetSdhModelPublisher);
        }

        #region Decoupling of model
       
        /// <summary>
        /// Listener setup callback. It runs the hook first, then the connector models, then the
        /// SONET/SDH models, each built from the matching Tx/Rx parts of the content.
        /// </summary>
        private void SetupModels(ISonetSdhBertScenarioAdaptiveContent content)
        {
            OnSetupModels(content);

            SetupConnectorModels(content.TxConnector, content.RxConnector);
            SetupSonetSdhModels(content.TxSonetSdh, content.RxSonetSdh);
        }

        /// <summary>
        /// Listener cleanup callback. It cleans the connector and SONET/SDH models before the hook;
        /// both helpers act only on sides whose flags are set.
        /// </summary>
        private void CleanupModels()
        {
            CleanupConnectorModels();
            CleanupSonetSdhModels();

            OnCleanupModels();
        }

        /// <summary>
        /// Publishes model IDs in the same order as SetupModels: hook, then connector, then
        /// SONET/SDH.
        /// </summary>
        private void PublishModelIDs(ISonetSdhBertScenarioAdaptiveContent content)
        {
            OnPublishModelIDs(content);

            PublishConnectorModelIDs(content.TxConnector, content.RxConnector);
            PublishSonetSdhModelIDs(content.TxSonetSdh, content.RxSonetSdh);
        }

        /// <summary>
        /// Unpublishes SONET/SDH before connector and runs the hook last, the reverse of
        /// PublishModelIDs.
        /// </summary>
        private void UnpublishModelIDs()
        {
            UnpublishSonetSdhModelIDs();
            UnpublishConnectorModelIDs();

            OnUnpublishModelIDs();
        }

        /// <summary>
        /// Registered in OnTelecomAppInitializeForProcessors on the same publish list as
        /// PublishModelIDs.
        /// </summary>
        private void PublishProcessors(ISonetSdhBertScenarioAdaptiveContent content)
        {
            OnPublishProcessors(content);

            PublishConnectorProcessors(content.TxConnector, content.RxConnector);
            PublishSonetSdhProcessors(content.TxSonetSdh, content.RxSonetSdh);
        }

        /// <summary>
        /// Reverse of PublishProcessors: SONET/SDH first, connector second, hook last.
        /// </summary>
        private void UnpublishProcessors()
        {
            UnpublishSonetSdhProcessors();
            UnpublishConnectorProcessors();

            OnUnpublishProcessors();
        }
        
        
        #endregion

        #region Connectors

        /// <summary>
        /// Each side falls back to the other side's content when its own is null. For example, with
        /// tx null and rx set, both Tx and Rx connector models are built from the rx content and
        /// both flags become true. If both are null, nothing is set up and both flags stay false.
        /// </summary>
        private void SetupConnectorModels(IConnectorInterfaceAdaptiveContent txAdaptiveContent, IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
        {
            var baseAdaptiveContent = txAdaptiveContent ?? rxAdaptiveContent;
            if (baseAdaptiveContent != null)
            {
                // The electrical and optical checks are independent ifs, so a type for which both
                // hold assigns both Tx browsers.
                if (ConnectorUtil.IsElectrical(baseAdaptiveContent.ConnectorType))
                {
                    ConnectorModelPublisher.TxElectricalBrowser = ConnectorTxBrowser.Electrical;
                }
                if (ConnectorUtil.IsOptical(baseAdaptiveContent.ConnectorType))
                {
                    ConnectorModelPublisher.TxOpticalBrowser = ConnectorTxBrowser.Optical;
                }
                else if (baseAdaptiveContent.ConnectorType == ConnectorType.None)
                {
                    throw new ApplicationException(string.Format("{0} is not supported as ConnectorType", baseAdaptiveContent.ConnectorType));
                }

                ConnectorModelPublisher.SetupConnectorTxModels(baseAdaptiveContent);

                // Set after a successful setup, so a throw above leaves the Tx flag false and
                // cleanup skips the Tx side.
                m_useTxConnector = true;
            }

            // Same fallback as the Tx side but preferring rx, so one non-null content always
            // configures both sides.
            var auxiliaryAdaptiveContent = rxAdaptiveContent ?? txAdaptiveContent;
            if (auxiliaryAdaptiveContent != null)
            {
                if (ConnectorUtil.IsElectrical(auxiliaryAdaptiveContent.ConnectorType))
                {
                    ConnectorModelPublisher.RxElectricalBrowser = ConnectorRxBrowser.Electrical;
                }
                if (ConnectorUtil.IsOptical(auxiliaryAdaptiveContent.ConnectorType))
                {
                    ConnectorModelPublisher.RxOpticalBrowser = ConnectorRxBrowser.Optical;
                }
                else if (auxiliaryAdaptiveContent.ConnectorType == ConnectorType.None)
                {
                    throw new ApplicationException(string.Format("{0} is not supported as ConnectorType", auxiliaryAdaptiveContent.ConnectorType));
                }

                ConnectorModelPublisher.SetupConnectorRxModels(auxiliaryAdaptiveContent);

                m_useRxConnector = true;
            }
        }

        /// <summary>
        /// Undoes only the sides that SetupConnectorModels flagged. Each side's electrical and
        /// optical browsers are cleared whether or not they were assigned, and the flags are reset
        /// so a repeated cleanup does nothing.
        /// </summary>
        private void CleanupConnectorModels()
        {
            if (m_useTxConnector)
            {
                ConnectorModelPublisher.CleanupConnectorTxModels();

                ConnectorModelPublisher.TxElectricalBrowser = null;
                ConnectorModelPublisher.TxOpticalBrowser = null;

                m_useTxConnector = false;
            }

            if (m_useRxConnector)
            {
                ConnectorModelPublisher.CleanupConnectorRxModels();

                ConnectorModelPublisher.RxElectricalBrowser = null;
                ConnectorModelPublisher.RxOpticalBrowser = null;

                m_useRxConnector = false;
            }
        }
        #endregion

        #region Sonet Sdh

        /// <summary>
        /// Unlike the connector setup, there is no fallback here: a null Tx or Rx content leaves
        /// that side unconfigured and its flag false.
        /// </summary>
        private void SetupSonetSdhModels(ISonetSdhAndLopTypeChangeAdaptiveContent txAdaptiveContent, ISonetSdhAndLopTypeChangeAdaptiveContent rxAdaptiveContent)
        {
            if (txAdaptiveContent != null)
            {
                SonetSdhModelPublisher.SetupTxSonetSdhAndLopTypeChangeModels(txAdaptiveContent);
                m_useTxSonetSdh = true;
            }

            if (rxAdaptiveContent != null)
            {
                SonetSdhModelPublisher.SetupRxSonetSdhAndLopTypeChangeModels(rxAdaptiveContent);
                m_useRxSonetSdh = true;
            }
        }

        /// <summary>
        /// Resets each flag after cleanup, so a later setup starts from a clean state and a second
        /// cleanup is a no-op.
        /// </summary>
        private void CleanupSonetSdhModels()
        {
            if (m_useTxSonetSdh)
            {
                SonetSdhModelPublisher.CleanupTxSonetSdhAndLopTypeChangeModels();
                m_useTxSonetSdh = false;
            }

            if (m_useRxSonetSdh)
            {
                SonetSdhModelPublisher.CleanupRxSonetSdhAndLopTypeChangeModels();
                m_useRxSonetSdh = false;
            }
        }

        #endregion

        #region ModelIDs

        /// <summary>
        /// Applies the same tx/rx fallback as SetupConnectorModels, so the sides published here
        /// match the sides that setup flagged.
        /// </summary>
        private void PublishConnectorModelIDs(IConnectorInterfaceAdaptiveContent txAdaptiveContent, IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
        {
            var txConnectorAdaptiveContent = txAdaptiveContent ?? rxAdaptiveContent;
            if (txConnectorAdaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorTxModelIDs(txConnectorAdaptiveContent);
            }

            var rxConnectorAdaptiveContent = rxAdaptiveContent ?? txAdaptiveContent;
            if (rxConnectorAdaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorRxModelIDs(rxConnectorAdaptiveContent);
            }
        }

        /// <summary>
        /// Uses the same fallback as connector model ID publishing, so processors are published for
        /// the same sides as the IDs.
        /// </summary>
        private void PublishConnectorProcessors(IConnectorInterfaceAdaptiveContent txAdaptiveContent, IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
        {
            var txConnectorAdaptiveContent = txAdaptiveContent ?? rxAdaptiveContent;
            if (txConnectorAdaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorTxProcessors(txConnectorAdaptiveContent);
            }

            var rxConnectorAdaptiveContent = rxAdaptiveContent ?? txAdaptiveContent;
            if (rxConnectorAdaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorRxProcessors(rxConnectorAdaptiveContent);
            }
        }

        /// <summary>
        /// Driven by the setup flags rather than by content, because the unpublish actions receive
        /// no content argument.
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
        /// Publishes only the sides whose content is non-null, matching what SetupSonetSdhModels
        /// flagged.
        /// </summary>
        private void PublishSonetSdhModelIDs(ISonetSdhAndLopTypeChangeAdaptiveContent txAdaptiveContent, ISonetSdhAndLopTypeChangeAdaptiveContent rxAdaptiveContent)
        {
            if (txAdaptiveContent != null)
            {
                SonetSdhModelPublisher.PublishTxSonetSdhAndLopTypeChangeModelIDs(txAdaptiveContent);
            }
            if (rxAdaptiveContent != null)
            {
                SonetSdhModelPublisher.PublishRxSonetSdhAndLopTypeChangeModelIDs(rxAdaptiveContent);
            }
        }

        private void PublishSonetSdhProcessors(ISonetSdhAndLopTypeChangeAdaptiveContent txAdaptiveContent, ISonetSdhAndLopTypeChangeAdaptiveContent rxAdaptiveContent)
        {
            if (txAdaptiveContent != null)
            {
                SonetSdhModelPublisher.PublishTxSonetSdhAndLopTypeChangeModelProcessors(txAdaptiveContent);
            }

            if (rxAdaptiveContent != null)
            {
                SonetSdhModelPublisher.PublishRxSonetSdhAndLopTypeChangeModelProcessors(rxAdaptiveContent);
            }
        }

        /// <summary>
        /// Relies on the flags from SetupSonetSdhModels; unpublishing after cleanup has reset them
        /// does nothing.
        /// </summary>
        private void UnpublishSonetSdhModelIDs()
        {
            if (m_useTxSonetSdh)
            {
                SonetSdhModelPublisher.UnpublishTxSonetSdhAndLopTypeChangeModelIDs();
            }
            if (m_useRxSonetSdh)
            {
                SonetSdhModelPublisher.UnpublishRxSonetSdhAndLopTypeChangeModelIDs();
            }
        }

        private void UnpublishSonetSdhProcessors()
        {
            if (m_useTxSonetSdh)
            {
                SonetSdhModelPublisher.UnpublishTxSonetSdhAndLopTypeChangeProcessors();
            }
            if (m_useRxSonetSdh)
            {
                SonetSdhModelPublisher.UnpublishRxSonetSdhAndLopTypeChangeProcessors();
            }
        }
        #endregion

        /// <summary>
        /// Called last in OnTelecomAppPreInitialize, after the adaptive content and child
        /// registrations.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppPreInitialize()
        {

        }

        /// <summary>
        /// Receives the same template that was passed to clock sync, after all pre-activation
        /// browsers have been set.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppPreActivate(ITTSonetSdhBertSetupCtrl testTemplate)
        {
        }

        /// <summary>
        /// Runs after MsOhInjectionID and SonetSdhTestPreferencesID are created.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppActivateForIDs()
        {

        }

        protected virtual void OnSonetDsnTelecomAppActivateForProcessors()
        {

        }

        protected virtual void OnSonetDsnTelecomAppPostActivate()
        {
        }

        /// <summary>
        /// This method is a hook that is called by OnTelecomAppPostDeactivate.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppPostDeactivate()
        {
        }

        /// <summary>
        /// Runs before the shared IDs are cleared, so overrides can still read them.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppDeactivateForIDs()
        {

        }

        /// <summary>
        /// Runs before MsOhInjection and SonetSdhTestPreferences are cleared.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppDeactivateforCtrls()
        {

        }

        /// <summary>
        /// Called first in PublishModelIDs, before the connector and SONET/SDH IDs are published.
        /// </summary>
        protected virtual void OnPublishModelIDs(ISonetSdhBertScenarioAdaptiveContent content)
        {
        }

        /// <summary>
        /// Called last in UnpublishModelIDs, after the connector and SONET/SDH IDs are unpublished.
        /// </summary>
        protected virtual void OnUnpublishModelIDs()
        {
        }

        protected virtual void OnPublishProcessors(ISonetSdhBertScenarioAdaptiveContent content)
        {

        }

        protected virtual void OnUnpublishProcessors()
        {
        }

        /// <summary>
        /// Called at the start of SetupModels; it is not virtual, so a derived class cannot
        /// override it.
        /// </summary>
        protected void OnSetupModels(ISonetSdhBertScenarioAdaptiveContent content)
        {
        }

        protected void OnCleanupModels()
        {
        }

        #endregion

        #region Sonet specific

        #region Models - IModelID

        /// <summary>
        /// The model ID properties below forward to the shared publishers on every read, so their
        /// values follow whatever those publishers currently hold.
        /// </summary>
        public IModelID SonetSdhSetupTxID
        {
            get { return SonetSdhModelPublisher.SonetSdhSetupTxID; }
        }

        #region Sonet Sdh statistics (MsRx, RsRx, HopRx, HopZoominRx, LopRx, LopZoominRx)

        public IModelID MsStatisticRxID
        {
            get { return SonetSdhModelPublisher.MsStatisticRxID; }
        }

        public IModelID RsStatisticRxID
        {
            get { return SonetSdhModelPublisher.RsStatisticRxID; }
        }

        public IModelID HopStatisticRxID
        {
            get { return SonetSdhModelPublisher.HopStatisticRxID; }
        }

        public IModelID HopTcmStatisticRxID
        {
            get { return SonetSdhModelPublisher.HopTcmStatisticRxID; }
        }

        public IModelID LopStatisticRxID
        {
            get { return SonetSdhModelPublisher.LopStatisticRxID; }
        }

        public IModelID LopTcmStatisticRxID
        {
            get { return SonetSdhModelPublisher.LopTcmStatisticRxID; }
        }

        #endregion

        public IModelID SonetSdhSetupRxID
        {
            get { return SonetSdhModelPublisher.SonetSdhSetupRxID; }
        }

        /// <summary>
        /// Exposes the base class's pattern publisher as this scenario's pattern configuration
        /// provider.
        /// </summary>
        public IPatternConfigurationModelProvider PatternConfigurationModelProvider
        {
            get { return PatternModelPublisher; }
        }

        #endregion

        #region Models - DbCtrl

        public IDbSdtThresholdInjectionCtrl PatternSdtThresholdInjection2 { get; private set; }
        public IDbSdtConfigurationRxCtrl PatternSdtConfiguration2 { get; private set; }
        public IDbSdtInjectionRxCtrl PatternSdtInjection2 { get; private set; }

        /// <summary>
        /// Assigned from the persistent settings during processor activation and cleared during
        /// processor deactivation.
        /// </summary>
        public IDbSonetSdhPersistentSettingsCtrl SonetSdhTestPreferences { get; private set; }

        #region ITelecomCoreScenarioPresentationModelPublisher Members

        private IModelID m_sonetSdhTestPreferencesID;
        /// <summary>
        /// Set during ID activation from the persistent-settings configuration ID and reset to null
        /// on ID deactivation.
        /// </summary>
        public override IModelID SonetSdhTestPreferencesID
        {
            get { return m_sonetSdhTestPreferencesID; }
            set { m_sonetSdhTestPreferencesID = value; }
        }

        public IDbDsnPdhPersistentSettingsCtrl DsnPdhTestPreferences { get; private set; }

        public IModelID DsnPdhTestPreferencesID { get; private set; }

        #endregion ITelecomCoreScenarioPresentationModelPublisher Members

        /// <summary>
        /// Holds the first MS overhead injection operation while activated; the setter is
        /// protected, so derived classes may replace it.
        /// </summary>
        public IDbMsOhInjectionCtrl MsOhInjection { get; protected set; }

        private IModelID m_msOhInjectionID;
        /// <summary>
        /// Holds the ID created from the first MS overhead injection ID entry, set during
        /// activation and cleared during deactivation.
        /// </summary>
        public override IModelID MsOhInjectionID
        {
            get { return m_msOhInjectionID; }
            set { m_msOhInjectionID = value; }
        }

        #endregion

        #region Connector specific

        #region Statistic models

        /// <summary>
        /// Electrical and optical statistic IDs come from the connector publisher; which one is
        /// relevant depends on the connector type used in setup.
        /// </summary>
        public IModelID FreqElectStatisticRxID
        {
            get { return ConnectorModelPublisher.ElectricalConnectorStatisticRxID; }
        }

        public IModelID FreqOptStatisticRxID
        {
            get { return ConnectorModelPublisher.OpticalConnectorStatisticRxID; }
        }

        #endregion
        #endregion

        #region GOH / TCM Configuration

        /// <summary>
        /// TCM configuration IDs are forwarded from the SONET/SDH publisher, like the statistic IDs
        /// above.
        /// </summary>
        public IModelID HopTcmConfigurationRxID
        {
            get
            {
                return SonetSdhModelPublisher.HopTcmConfigurationRxID;
            }
        }

        public IModelID LopTcmConfigurationRxID
        {
            get
            {
                return SonetSdhModelPublisher.LopTcmConfigurationRxID;
            }
        }

        #endregion
        #endregion
                
        #region IDbTelecomPassFailVerdictSettingsDependenciesProvider Members

        /// <summary>
        /// The explicit interface members below return the inherited properties of the same name.
        /// </summary>
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get { return ExpertModeInjectionID; }
        }

        IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get { return ExpertModeInjection; }
        }

        #endregion

        #region IGlobalSetupModelProvider implementation

        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get { return TestActivationID; }
        }

        #endregion

        #region ISonetSdhScenarioPresentationModelPublisher implementation

        /// <summary>
        /// Forwards to the SONET/SDH publisher's combined setup ID, separate from the Tx and Rx
        /// setup IDs exposed above.
        /// </summary>
        public IModelID SonetSdhSetupID
        {
            get { return SonetSdhModelPublisher.SonetSdhSetupID; }
        }

        #endregion
    }
}
