/*
 * Wires a combined SONET/SDH and DSn/PDH test template into the telecom model publishing
 * lifecycle. The inherited lifecycle steps are sealed overrides. They hand the DsnPdh and SonetSdh
 * feature publishers, and the inherited connector, pattern, interface and clock publishers, the
 * browsers taken from the current test template, then build and clear test-preference and MS
 * overhead injection IDs and processors. Adaptive content changes reach this class through one
 * listener, which drives setup, publish, unpublish and cleanup for each layer and direction. The
 * per-direction m_use flags are the state shared between setup and teardown. Subclasses extend
 * each step through the virtual On hooks at the end of the file.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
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
    /// Subclasses can extend the sealed lifecycle steps only through the virtual hooks, and the
    /// hooks' position is fixed. Acquire and activate hooks run after this class has filled its
    /// fields, so they see live browsers. Release and deactivate hooks run before the fields are
    /// nulled, so they can still reach what they are tearing down.
    /// </summary>
    internal abstract class SonetDsnScenarioPresentationModelPublisher
        : TelecomModelPublisher, ISonetDsnScenarioPresentationModelPublisher, ISonetDsnScenarioAdaptiveContentModelProvider
    {
        /// <summary>
        /// Used only in OnTelecomAppPreInitialize, where it is registered together with this
        /// instance and the content listener.
        /// </summary>
        private readonly ISonetDsnScenarioAdaptiveModelContentController m_sonetDsnScenarioAdaptiveContentController;
        /// <summary>
        /// Each m_use flag is set when a Setup method handed content for that layer and direction
        /// to a feature publisher. The Cleanup methods reset it. The Unpublish methods consult it,
        /// so teardown only undoes what was actually set up.
        /// </summary>
        private bool m_useTxConnector;
        private bool m_useRxConnector;
        private bool m_useTxSonetSdh;
        private bool m_useRxSonetSdh;
        private bool m_useTxDsnPdh;
        private bool m_useRxDsnPdh;

#pragma warning disable 649
        /// <summary>
        /// Fixed at construction. When true, this class registers the DsnPdh and SonetSdh
        /// publishers as children and builds the MS overhead injection ID and processor itself.
        /// When false, subclasses must register children themselves.
        /// </summary>
        private readonly bool m_autoRegisterFeatureModelPublishers;
#pragma warning restore 649

        /// <summary>
        /// Both direction browsers come from the test template in
        /// OnTelecomAppAcquireAndBrowseInstrumentResources and are nulled on release.
        /// OnTelecomAppPreActivate and SetupConnectorModels dereference them, so those must run
        /// inside that window.
        /// </summary>
        protected ITTSonetSdhDsnPdhBertFeatureBrowserTx SonetSdhDsnPdhBertFeatureBrowserTx { get; private set; }
        protected ITTSonetSdhDsnPdhBertFeatureBrowserRx SonetSdhDsnPdhBertFeatureBrowserRx { get; private set; }
        protected IDsnPdhPresentationModelPublisherTxRx DsnPdhModelPublisher { get; private set; }
        protected ISonetSdhModelPublisherTxRx SonetSdhModelPublisher { get; private set; }

        /// <summary>
        /// Fetched from TestPortal on instrument acquisition; it is also passed whole to
        /// SetClockSyncBrowser and to the subclass pre-activate hook.
        /// </summary>
        private ITTSonetSdhDsnPdhBertSetupCtrl TestTemplate { get; set; }

        /// <summary>
        /// Receives the same TestTemplate value as DsnPdhPersistentSettingsBrowser. This field
        /// feeds the DsnPdh test-preference ID and processor, while the property is handed to the
        /// DsnPdh publisher in OnTelecomAppPreActivate.
        /// </summary>
        private ITADsnPdhPersistentSettings DsnPdhPersistentSettings;

        private ITADsnPdhPersistentSettings DsnPdhPersistentSettingsBrowser { get; set; }

        /// <summary>
        /// Source of SonetSdhTestPreferencesID and SonetSdhTestPreferences during activation; null
        /// outside the instrument resource window.
        /// </summary>
        private ITASonetSdhPersistentSettings sonetSdhPersistentSettings;

        /// <summary>
        /// The shared connector, pattern, test-case, clock and live-traffic publishers go to the
        /// base class. This class keeps only the DsnPdh and SonetSdh publishers and the scenario
        /// content controller.
        /// </summary>
        protected SonetDsnScenarioPresentationModelPublisher(OrganizationID testScenarioId,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
            IDsnPdhPresentationModelPublisherTxRx dsnPdhModelPublisher,
            ISonetSdhModelPublisherTxRx sonetSdhModelPublisher,
            IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
            IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
            ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
            IClockSyncModelPublisher clockSyncModelPublisher,
            ISonetDsnScenarioAdaptiveModelContentController sonetDsnScenarioAdaptiveModelContentController,
            IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController,
            DirectionConfiguration directionConfiguration,
            bool autoRegisterFeatureModelPublishers)
            : base(testScenarioId,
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
            // Five publishers and the content controller are rejected here when null. The clock
            // sync publisher and the live-traffic controller are passed to the base without a
            // check in this constructor.
            Guard.ThrowIfParamNull(dsnPdhModelPublisher, "dsnPdhModelPublisher");
            Guard.ThrowIfParamNull(sonetSdhModelPublisher, "sonetSdhModelPublisher");
            Guard.ThrowIfParamNull(connectorTxRxModelPublisher, "connectorTxRxModelPublisher");
            Guard.ThrowIfParamNull(patternTxRxModelPublisher, "patternTxRxModelPublisher");
            Guard.ThrowIfParamNull(testCaseHandlerModelPublisher, "testCaseHandlerModelPublisher");
            Guard.ThrowIfParamNull(sonetDsnScenarioAdaptiveModelContentController,
                "sonetDsnDecoupledAdaptiveModelContentController");

            DsnPdhModelPublisher = dsnPdhModelPublisher;
            SonetSdhModelPublisher = sonetSdhModelPublisher;
            // Both feature publishers receive the same direction configuration object that the
            // base class gets, so all publishers work with one setting.
            DsnPdhModelPublisher.DirectionConfiguration = directionConfiguration;
            SonetSdhModelPublisher.DirectionConfiguration = directionConfiguration;

            m_sonetDsnScenarioAdaptiveContentController = sonetDsnScenarioAdaptiveModelContentController;

            m_autoRegisterFeatureModelPublishers = autoRegisterFeatureModelPublishers;
        }

        /// <summary>
        /// Each assignment happens only when the container implements the browser interface;
        /// otherwise the publishers' properties are left untouched. The subclass hook runs last and
        /// sees the assigned browsers.
        /// </summary>
        protected sealed override void OnTelecomAppAcquireAndBrowseClientResources()
        {
            if (ScenarioManagerModelContainer is ISonetSdhDsnPdhBertScenarioManagerModelBrowser)
            {
                // The preceding is check guarantees that this as cast yields a non-null browser;
                // the cast is simply repeated for each assignment.
                DsnPdhModelPublisher.DsnPdhModelBrowser =
                    (ScenarioManagerModelContainer as ISonetSdhDsnPdhBertScenarioManagerModelBrowser).DsnPdhModelBrowser;
                SonetSdhModelPublisher.SonetSdhModelBrowser =
                    (ScenarioManagerModelContainer as ISonetSdhDsnPdhBertScenarioManagerModelBrowser).SonetSdhModelBrowser;
            }

            if (DirectorModelContainer is IApplicationGlobalizationModelBrowser)
            {
                DsnPdhModelPublisher.ApplicationGlobalizationModelBrowser =
                    DirectorModelContainer as IApplicationGlobalizationModelBrowser;
                SonetSdhModelPublisher.ApplicationGlobalizationModelBrowser =
                    DirectorModelContainer as IApplicationGlobalizationModelBrowser;
            }

            OnSonetDsnTelecomAppAcquireAndBrowseClientResources();
        }

        /// <summary>
        /// The subclass hook runs first so it can still use the model browsers; afterwards all four
        /// browser references on the feature publishers are cleared.
        /// </summary>
        protected sealed override void OnTelecomAppCleanupAndReleaseClientResources()
        {
            OnSonetDsnTelecomAppCleanupAndReleaseClientResources();

            DsnPdhModelPublisher.DsnPdhModelBrowser = null;
            SonetSdhModelPublisher.SonetSdhModelBrowser = null;
            DsnPdhModelPublisher.ApplicationGlobalizationModelBrowser = null;
            SonetSdhModelPublisher.ApplicationGlobalizationModelBrowser = null;
        }

        /// <summary>
        /// Registers the content controller with this instance as the content model provider and
        /// with the listener that later receives content. Then the child registrations run, chosen
        /// by m_autoRegisterFeatureModelPublishers. The subclass hook comes last.
        /// </summary>
        protected sealed override void OnTelecomAppPreInitialize()
        {
            RegisterAdaptiveContent(m_sonetDsnScenarioAdaptiveContentController, this, null,
                m_sonetDsnDecoupledAcModelListener);
            RegisterInitializableChildren();
            RegisterActivableChildren();
            OnSonetDsnTelecomAppPreInitialize();
        }

        protected sealed override void OnTelecomAppInitializeForModelIDs()
        {
            // SetupAction and CleanupAction are assigned, replacing any earlier action. The
            // publish and unpublish handlers are appended to lists, so each call of this method
            // adds one more entry.
            m_sonetDsnDecoupledAcModelListener.SetupAction = SetupModels;
            m_sonetDsnDecoupledAcModelListener.CleanupAction = CleanupModels;
            m_sonetDsnDecoupledAcModelListener.PublishModelsActionList.Add(PublishModelIDs);
            m_sonetDsnDecoupledAcModelListener.UnpublishModelsActionList.Add(UnpublishModelIDs);
        }

        protected sealed override void OnTelecomAppInitializeForProcessors()
        {
            // Appended after whatever the lists already hold. When the model-ID step has run
            // first, each content change publishes model IDs before processors and unpublishes in
            // the same list order.
            m_sonetDsnDecoupledAcModelListener.PublishModelsActionList.Add(PublishProcessors);
            m_sonetDsnDecoupledAcModelListener.UnpublishModelsActionList.Add(UnpublishProcessors);
        }

        protected sealed override void OnTelecomAppAcquireAndBrowseInstrumentResources()
        {
            // The typed template must be fetched before OnTelecomAppPreActivate and the activate
            // steps, which dereference the browsers and settings filled in here.
            TestTemplate = TestPortal.GetCurrentTestTemplateTyped<ITTSonetSdhDsnPdhBertSetupCtrl>();
            SonetSdhDsnPdhBertFeatureBrowserTx = TestTemplate.Tx;
            SonetSdhDsnPdhBertFeatureBrowserRx = TestTemplate.Rx;
            DsnPdhPersistentSettings = TestTemplate.TADsnPdhPersistentSettings;
            sonetSdhPersistentSettings = TestTemplate.TASonetSdhPersistentSettings;
            DsnPdhPersistentSettingsBrowser = TestTemplate.TADsnPdhPersistentSettings;
            OnSonetDsnTelecomAppAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnTelecomAppCleanupAndReleaseInstrumentResources()
        {
            // The subclass hook runs before the references are cleared, so it can still release
            // what it took from the template.
            OnSonetDsnTelecomAppCleanupAndReleaseInstrumentResources();
            TestTemplate = null;
            SonetSdhDsnPdhBertFeatureBrowserTx = null;
            SonetSdhDsnPdhBertFeatureBrowserRx = null;
            DsnPdhPersistentSettings = null;
            sonetSdhPersistentSettings = null;
            DsnPdhPersistentSettingsBrowser = null;
        }

        /// <summary>
        /// Splits each direction browser into its sub-browsers: DsnPdh, SonetSdh, Pattern,
        /// Connector and Interface. Each sub-browser goes to the matching publisher, while the
        /// clock sync browser receives the whole template.
        /// </summary>
        protected sealed override void OnTelecomAppPreActivate()
        {
            DsnPdhModelPublisher.DsnPdhRxBrowser = SonetSdhDsnPdhBertFeatureBrowserRx.DsnPdh;
            DsnPdhModelPublisher.DsnPdhTxBrowser = SonetSdhDsnPdhBertFeatureBrowserTx.DsnPdh;
            SonetSdhModelPublisher.SonetSdhRxBrowser = SonetSdhDsnPdhBertFeatureBrowserRx.SonetSdh;
            SonetSdhModelPublisher.SonetSdhTxBrowser = SonetSdhDsnPdhBertFeatureBrowserTx.SonetSdh;
            SetPatternTxBrowser(SonetSdhDsnPdhBertFeatureBrowserTx.Pattern);
            SetPatternRxBrowser(SonetSdhDsnPdhBertFeatureBrowserRx.Pattern);
            SetConnectorTxBrowser(SonetSdhDsnPdhBertFeatureBrowserTx.Connector);
            SetConnectorRxBrowser(SonetSdhDsnPdhBertFeatureBrowserRx.Connector);
            SetInterfaceTxBrowser(SonetSdhDsnPdhBertFeatureBrowserTx.Interface);
            SetInterfaceRxBrowser(SonetSdhDsnPdhBertFeatureBrowserRx.Interface);
            SetClockSyncBrowser(TestTemplate);
            DsnPdhModelPublisher.DsnPdhPersistentSettingsBrowser = DsnPdhPersistentSettingsBrowser;
            // The as cast gives null when the scenario container does not implement
            // IGlobalInjectionModelBrowser, and that null is passed on to both publishers.
            DsnPdhModelPublisher.GlobalInjectionModelBrowser = ScenarioManagerModelContainer as IGlobalInjectionModelBrowser;
            SonetSdhModelPublisher.GlobalInjectionModelBrowser = ScenarioManagerModelContainer as IGlobalInjectionModelBrowser;

            // Capabilities are mandatory. A null result is rejected by Guard.ThrowIfParamNull
            // before the DsnPdh publisher or the subclass hook is touched.
            var dsnPdhCapabilities = ModuleCapabilities.GetCapabilities<IDsnPdhCapabilities>();
            Guard.ThrowIfParamNull(dsnPdhCapabilities, "dsnPdhCapabilities");
            DsnPdhModelPublisher.DsnPdhCapabilities = dsnPdhCapabilities;
            OnSonetDsnTelecomAppPreActivate(TestTemplate);
        }

        protected sealed override void OnTelecomAppActivateForModelIDs()
        {
            // Only in auto-register mode is the MS overhead injection ID built from element 0 of
            // the Tx MS overhead injection ID collection. Otherwise it is left for subclasses
            // through the public setter.
            if (m_autoRegisterFeatureModelPublishers)
            {
                MsOhInjectionID = InstrumentModelPublicationFactory.CreateModelID(
                    SonetSdhDsnPdhBertFeatureBrowserTx.SonetSdh.RsMs.Ms.MsOhInjectionID[0]);
            }
            // Both preference IDs come from the persistent settings' ConfigurationID, which were
            // captured on instrument acquisition.
            DsnPdhTestPreferencesID =
                InstrumentModelPublicationFactory.CreateModelID(DsnPdhPersistentSettings.ConfigurationID);
            SonetSdhTestPreferencesID =
                InstrumentModelPublicationFactory.CreateModelID(sonetSdhPersistentSettings.ConfigurationID);
            OnSonetDsnTelecomAppActivateForModelIDs();
        }

        protected sealed override void OnTelecomAppActivateForProcessors()
        {
            if (m_autoRegisterFeatureModelPublishers)
            {
                // Uses index 0, like the ID in OnTelecomAppActivateForModelIDs, so the ID and the
                // processor refer to the same collection entry.
                MsOhInjection = SonetSdhDsnPdhBertFeatureBrowserTx.SonetSdh.RsMs.Ms.MsOhInjectionOperation[0];
            }
            // The processors are the ConfigurationOperation of the same persistent settings whose
            // ConfigurationID produced the preference IDs.
            DsnPdhTestPreferences = DsnPdhPersistentSettings.ConfigurationOperation;
            SonetSdhTestPreferences = sonetSdhPersistentSettings.ConfigurationOperation;
            OnSonetDsnTelecomAppActivateForProcessors();
        }

        protected sealed override void OnTelecomAppPostActivate()
        {
            OnSonetDsnTelecomAppPostActivate();
        }

        protected sealed override void OnTelecomAppPostDeactivate()
        {
            // After the subclass hook, capabilities and both MS overhead injection members are
            // cleared regardless of m_autoRegisterFeatureModelPublishers, so values a subclass
            // assigned are dropped too.
            OnSonetDsnTelecomAppPostDeactivate();
            DsnPdhModelPublisher.DsnPdhCapabilities = null;
            MsOhInjection = null;
            MsOhInjectionID = null;
        }

        protected sealed override void OnTelecomAppDeactivateForModelIDs()
        {
            // Mirror of the activate step: the hook runs first, then the two preference IDs are
            // cleared.
            OnSonetDsnTelecomAppDeactivateForModelIDs();
            DsnPdhTestPreferencesID = null;
            SonetSdhTestPreferencesID = null;
        }

        protected sealed override void OnTelecomAppDeactivateForProcessors()
        {
            // The hook runs first, then both preference processors are cleared.
            OnSonetDsnTelecomAppDeactivateForProcessors();
            DsnPdhTestPreferences = null;
            SonetSdhTestPreferences = null;
        }

        /// <summary>
        /// With auto registration off, this delegates to OnRegisterInitializableChildren, whose
        /// base body throws. A subclass in that mode must override it without calling base.
        /// </summary>
        private void RegisterInitializableChildren()
        {
            if (m_autoRegisterFeatureModelPublishers)
            {
                RegisterChildInitializable(DsnPdhModelPublisher);
                RegisterChildInitializable(SonetSdhModelPublisher);
            }
            else
            {
                OnRegisterInitializableChildren();
            }
        }

        /// <summary>
        /// Same split as RegisterInitializableChildren, and with the same requirement on subclasses
        /// when auto registration is off.
        /// </summary>
        private void RegisterActivableChildren()
        {
            if (m_autoRegisterFeatureModelPublishers)
            {
                RegisterChildActivable(DsnPdhModelPublisher);
                RegisterChildActivable(SonetSdhModelPublisher);
            }
            else
            {
                OnRegisterActivableChildren();
            }
        }

        /// <summary>
        /// Invoked by the listener with the new content. The subclass hook runs first, then
        /// connector, SonetSdh and DsnPdh setup. Each layer decides per direction from null content
        /// whether to act, and records that in its m_use flags.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void SetupModels(ISonetDsnScenarioAdaptiveContent content)
        {
            OnSetupModels(content);

            SetupConnectorModels(content.TxConnector, content.RxConnector);
            SetupSonetSdhModels(content.TxSonetSdh, content.RxSonetSdh);
            SetupDsnPdhModels(content.TxDsnPdh, content.RxDsnPdh);
        }

        /// <summary>
        /// Runs in the reverse order of SetupModels, with the subclass hook last, so layers are
        /// torn down before the part a subclass set up first.
        /// </summary>
        private void CleanupModels()
        {
            CleanupDsnPdhModels();
            CleanupSonetSdhModels();
            CleanupConnectorModels();
            OnCleanupModels();
        }

        /// <summary>
        /// Same order as SetupModels. It decides from the content rather than the m_use flags, so
        /// it should receive the same content that setup received.
        /// </summary>
        private void PublishModelIDs(ISonetDsnScenarioAdaptiveContent content)
        {
            OnPublishModelIDs(content);

            PublishConnectorModelIDs(content.TxConnector, content.RxConnector);
            PublishSonetSdhModelIDs(content.TxSonetSdh, content.RxSonetSdh);
            PublishDsnPdhModelIDs(content.TxDsnPdh, content.RxDsnPdh);
        }

        /// <summary>
        /// Mirrors PublishModelIDs for processors, with the same order and the same null handling
        /// per layer.
        /// </summary>
        private void PublishProcessors(ISonetDsnScenarioAdaptiveContent content)
        {
            OnPublishProcessors(content);

            PublishConnectorProcessors(content.TxConnector, content.RxConnector);
            PublishSonetSdhProcessors(content.TxSonetSdh, content.RxSonetSdh);
            PublishDsnPdhProcessors(content.TxDsnPdh, content.RxDsnPdh);
        }

        /// <summary>
        /// Reverse order of publishing. It depends on the m_use flags, so it must run before
        /// CleanupModels resets them; run afterwards, it unpublishes nothing for the three layers.
        /// </summary>
        private void UnpublishModelIDs()
        {
            UnpublishDsnPdhModelIDs();
            UnpublishSonetSdhModelIDs();
            UnpublishConnectorModelIDs();
            OnUnpublishModelIDs();
        }

        /// <summary>
        /// Same reverse order and flag dependency as UnpublishModelIDs.
        /// </summary>
        private void UnpublishProcessors()
        {
            UnpublishDsnPdhProcessors();
            UnpublishSonetSdhProcessors();
            UnpublishConnectorProcessors();
            OnUnpublishProcessors();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void SetupConnectorModels(IConnectorInterfaceAdaptiveContent txAdaptiveContent,
            IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
        {
            // Each direction falls back to the other's content. For example, with Tx null and Rx
            // content electrical, Tx connector setup uses the Rx content, and both
            // m_useTxConnector and m_useRxConnector end up true. Only when both are null is the
            // connector skipped.
            var adaptiveContent = txAdaptiveContent ?? rxAdaptiveContent;
            if (adaptiveContent != null)
            {
                // The electrical and optical tests are independent, so a type for which both hold
                // gets both Tx browsers.
                if (ConnectorUtil.IsElectrical(adaptiveContent.ConnectorType))
                {
                    ConnectorModelPublisher.TxElectricalBrowser = SonetSdhDsnPdhBertFeatureBrowserTx.Connector.Electrical;
                }
                if (ConnectorUtil.IsOptical(adaptiveContent.ConnectorType))
                {
                    ConnectorModelPublisher.TxOpticalBrowser = SonetSdhDsnPdhBertFeatureBrowserTx.Connector.Optical;
                }
                else if (adaptiveContent.ConnectorType == ConnectorType.None)
                {
                    // The None check is reached only when IsOptical is false. The throw comes
                    // before SetupConnectorTxModels and before the flag is set, and it also
                    // prevents the Rx block and the SonetSdh and DsnPdh setup that follow in
                    // SetupModels.
                    throw new ApplicationException(string.Format("{0} is not supported as ConnectorType",
                        adaptiveContent.ConnectorType));
                }
                ConnectorModelPublisher.SetupConnectorTxModels(adaptiveContent);
                m_useTxConnector = true;
            }

            // The Rx direction prefers its own content and falls back to Tx content, the mirror of
            // the Tx rule above.
            adaptiveContent = rxAdaptiveContent ?? txAdaptiveContent;
            if (adaptiveContent != null)
            {
                if (ConnectorUtil.IsElectrical(adaptiveContent.ConnectorType))
                {
                    ConnectorModelPublisher.RxElectricalBrowser = SonetSdhDsnPdhBertFeatureBrowserRx.Connector.Electrical;
                }
                if (ConnectorUtil.IsOptical(adaptiveContent.ConnectorType))
                {
                    ConnectorModelPublisher.RxOpticalBrowser = SonetSdhDsnPdhBertFeatureBrowserRx.Connector.Optical;
                }
                else if (adaptiveContent.ConnectorType == ConnectorType.None)
                {
                    throw new ApplicationException(string.Format("{0} is not supported as ConnectorType",
                        adaptiveContent.ConnectorType));
                }
                ConnectorModelPublisher.SetupConnectorRxModels(adaptiveContent);
                m_useRxConnector = true;
            }
        }

        private void CleanupConnectorModels()
        {
            // Both electrical and optical browsers are cleared whichever one was set, and each
            // flag is reset so a second cleanup does nothing.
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

        private void PublishConnectorModelIDs(IConnectorInterfaceAdaptiveContent txAdaptiveContent,
            IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
        {
            // Uses the same fallback as SetupConnectorModels, so IDs are published for whichever
            // content each direction was set up with.
            var adaptiveContent = txAdaptiveContent ?? rxAdaptiveContent;
            if (adaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorTxModelIDs(adaptiveContent);
            }
            adaptiveContent = rxAdaptiveContent ?? txAdaptiveContent;
            if (adaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorRxModelIDs(adaptiveContent);
            }
        }

        private void PublishConnectorProcessors(IConnectorInterfaceAdaptiveContent txAdaptiveContent,
            IConnectorInterfaceAdaptiveContent rxAdaptiveContent)
        {
            // Same per-direction fallback as connector setup and ID publishing.
            var adaptiveContent = txAdaptiveContent ?? rxAdaptiveContent;
            if (adaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorTxProcessors(adaptiveContent);
            }
            adaptiveContent = rxAdaptiveContent ?? txAdaptiveContent;
            if (adaptiveContent != null)
            {
                ConnectorModelPublisher.PublishConnectorRxProcessors(adaptiveContent);
            }
        }

        private void UnpublishConnectorModelIDs()
        {
            // Driven by the flags, not by content, so a direction never set up is not unpublished.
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

        private void SetupSonetSdhModels(ISonetSdhAndLopTypeChangeAdaptiveContent txAdaptiveContent,
            ISonetSdhAndLopTypeChangeAdaptiveContent rxAdaptiveContent)
        {
            // Unlike the connector, SonetSdh has no fallback between directions. A null direction
            // is skipped and its flag stays false.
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

        private void CleanupSonetSdhModels()
        {
            // Each direction is cleaned only if its setup ran, and its flag is then reset.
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

        private void PublishSonetSdhModelIDs(ISonetSdhAndLopTypeChangeAdaptiveContent txAdaptiveContent,
            ISonetSdhAndLopTypeChangeAdaptiveContent rxAdaptiveContent)
        {
            // Publishes only the directions with content; the matching flags were set by
            // SetupSonetSdhModels for the same content.
            if (txAdaptiveContent != null)
            {
                SonetSdhModelPublisher.PublishTxSonetSdhAndLopTypeChangeModelIDs(txAdaptiveContent);
            }
            if (rxAdaptiveContent != null)
            {
                SonetSdhModelPublisher.PublishRxSonetSdhAndLopTypeChangeModelIDs(rxAdaptiveContent);
            }
        }

        private void PublishSonetSdhProcessors(ISonetSdhAndLopTypeChangeAdaptiveContent txAdaptiveContent,
            ISonetSdhAndLopTypeChangeAdaptiveContent rxAdaptiveContent)
        {
            // Same direction test as PublishSonetSdhModelIDs.
            if (txAdaptiveContent != null)
            {
                SonetSdhModelPublisher.PublishTxSonetSdhAndLopTypeChangeModelProcessors(txAdaptiveContent);
            }
            if (rxAdaptiveContent != null)
            {
                SonetSdhModelPublisher.PublishRxSonetSdhAndLopTypeChangeModelProcessors(rxAdaptiveContent);
            }
        }

        private void UnpublishSonetSdhModelIDs()
        {
            // Flag-driven; this returns without action once CleanupSonetSdhModels has run.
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
            // Flag-driven, like UnpublishSonetSdhModelIDs.
            if (m_useTxSonetSdh)
            {
                SonetSdhModelPublisher.UnpublishTxSonetSdhAndLopTypeChangeProcessors();
            }
            if (m_useRxSonetSdh)
            {
                SonetSdhModelPublisher.UnpublishRxSonetSdhAndLopTypeChangeProcessors();
            }
        }

        private void SetupDsnPdhModels(IDsnPdhAdaptiveContent txAdaptiveContent, IDsnPdhAdaptiveContent rxAdaptiveContent)
        {
            // Same per-direction rule as SonetSdh: no fallback, and the flag is set only when
            // content is present.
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

        private void CleanupDsnPdhModels()
        {
            // Clears each direction only if it was set up and resets the flag.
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

        private void PublishDsnPdhModelIDs(IDsnPdhAdaptiveContent txAdaptiveContent,
            IDsnPdhAdaptiveContent rxAdaptiveContent)
        {
            // Publishes only directions with content.
            if (txAdaptiveContent != null)
            {
                DsnPdhModelPublisher.PublishDsnPdhTxModelIDs(txAdaptiveContent);
            }
            if (rxAdaptiveContent != null)
            {
                DsnPdhModelPublisher.PublishDsnPdhRxModelIDs(rxAdaptiveContent);
            }
        }

        private void PublishDsnPdhProcessors(IDsnPdhAdaptiveContent txAdaptiveContent,
            IDsnPdhAdaptiveContent rxAdaptiveContent)
        {
            // Same direction test as PublishDsnPdhModelIDs.
            if (txAdaptiveContent != null)
            {
                DsnPdhModelPublisher.PublishDsnPdhTxProcessors(txAdaptiveContent);
            }
            if (rxAdaptiveContent != null)
            {
                DsnPdhModelPublisher.PublishDsnPdhRxProcessors(rxAdaptiveContent);
            }
        }

        private void UnpublishDsnPdhModelIDs()
        {
            // Flag-driven unpublishing of DsnPdh model IDs.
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
            // Flag-driven unpublishing of DsnPdh processors.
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
        /// These getters forward to the feature publishers on every read, so they report whatever
        /// the publisher currently holds.
        /// </summary>
        public IModelID DsnPdhSetupTxID
        {
            get { return DsnPdhModelPublisher.DsnPdhSetupTxID; }
        }

        /// <summary>
        /// This class stores the capabilities in OnTelecomAppPreActivate and nulls them in
        /// OnTelecomAppPostDeactivate, so reads are meaningful only between those steps.
        /// </summary>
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

        public IModelID SonetSdhSetupTxID
        {
            get { return SonetSdhModelPublisher.SonetSdhSetupTxID; }
        }

        public IModelID SonetSdhSetupRxID
        {
            get { return SonetSdhModelPublisher.SonetSdhSetupRxID; }
        }

        /// <summary>
        /// Exposes the inherited pattern publisher under the pattern configuration provider
        /// interface.
        /// </summary>
        public IPatternConfigurationModelProvider PatternConfigurationModelProvider
        {
            get { return PatternModelPublisher; }
        }

        public IDbSdtThresholdInjectionCtrl PatternSdtThresholdInjection2 { get; private set; }
        public IDbSdtConfigurationRxCtrl PatternSdtConfiguration2 { get; private set; }
        public IDbSdtInjectionRxCtrl PatternSdtInjection2 { get; private set; }

        /// <summary>
        /// Assigned in OnTelecomAppActivateForProcessors and cleared in
        /// OnTelecomAppDeactivateForProcessors.
        /// </summary>
        public IDbSonetSdhPersistentSettingsCtrl SonetSdhTestPreferences { get; private set; }

        /// <summary>
        /// Assigned in OnTelecomAppActivateForModelIDs and cleared in
        /// OnTelecomAppDeactivateForModelIDs; the public setter lets other code assign it too.
        /// </summary>
        public override IModelID SonetSdhTestPreferencesID { get; set; }

        public IDbDsnPdhPersistentSettingsCtrl DsnPdhTestPreferences { get; private set; }

        /// <summary>
        /// Same lifetime as SonetSdhTestPreferencesID, but only this class can set it.
        /// </summary>
        public IModelID DsnPdhTestPreferencesID { get; private set; }

        /// <summary>
        /// Built here only in auto-register mode. The protected setter lets subclasses supply it
        /// otherwise, and OnTelecomAppPostDeactivate always clears it.
        /// </summary>
        public IDbMsOhInjectionCtrl MsOhInjection { get; protected set; }

        public override IModelID MsOhInjectionID { get; set; }

        /// <summary>
        /// The statistics and configuration IDs below are read-through values from the SonetSdh or
        /// DsnPdh publisher.
        /// </summary>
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

        public IModelID HopTcmConfigurationRxID
        {
            get { return SonetSdhModelPublisher.HopTcmConfigurationRxID; }
        }

        public IModelID LopTcmConfigurationRxID
        {
            get { return SonetSdhModelPublisher.LopTcmConfigurationRxID; }
        }

        public IModelID SonetSdhSetupID
        {
            get { return SonetSdhModelPublisher.SonetSdhSetupID; }
        }

        public IModelID Ds3StatisticRxID
        {
            get { return DsnPdhModelPublisher.Ds3StatisticRxID; }
        }

        public IModelID LopStatisticRxID
        {
            get { return SonetSdhModelPublisher.LopStatisticRxID; }
        }

        public IModelID LopTcmStatisticRxID
        {
            get { return SonetSdhModelPublisher.LopTcmStatisticRxID; }
        }

        public IModelID Ds1StatisticRxID
        {
            get { return DsnPdhModelPublisher.Ds1StatisticRxID; }
        }

        public IModelID E1StatisticRxID
        {
            get { return DsnPdhModelPublisher.E1StatisticRxID; }
        }

        public IModelID E4StatisticRxID
        {
            get { return DsnPdhModelPublisher.E4StatisticRxID; }
        }

        public IModelID E3StatisticRxID
        {
            get { return DsnPdhModelPublisher.E3StatisticRxID; }
        }

        /// <summary>
        /// These explicit interface members expose the base class values under the provider
        /// interfaces.
        /// </summary>
        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get { return base.TestActivationID; }
        }

        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get { return base.ExpertModeInjectionID; }
        }

        IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get { return base.ExpertModeInjection; }
        }

        /// <summary>
        /// Called only from RegisterActivableChildren when auto registration is off, so in those
        /// paths this base body always throws. Overrides must not call it.
        /// </summary>
        protected virtual void OnRegisterActivableChildren()
        {
            if (!m_autoRegisterFeatureModelPublishers)
            {
                throw new ApplicationException("Specialized class should override RegisterChildActivable if " +
                    "autoRegisterAllFeatureLayoutOrganizers is false");
            }
        }

        /// <summary>
        /// Same contract as OnRegisterActivableChildren, for initializable children.
        /// </summary>
        protected virtual void OnRegisterInitializableChildren()
        {
            if (!m_autoRegisterFeatureModelPublishers)
            {
                throw new ApplicationException("Specialized class should override RegisterChildInitialized if " +
                    "autoRegisterAllFeatureLayoutOrganizers is false");
            }
        }

        /// <summary>
        /// Runs after the template, browsers and persistent settings are assigned.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppAcquireAndBrowseInstrumentResources()
        {
        }

        /// <summary>
        /// Runs while the template references are still set.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppCleanupAndReleaseInstrumentResources()
        {
        }

        /// <summary>
        /// Runs after adaptive content and child registration.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppPreInitialize()
        {
        }

        /// <summary>
        /// Runs after the model and globalization browsers are assigned.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppAcquireAndBrowseClientResources()
        {
        }

        /// <summary>
        /// Runs before the feature publishers lose their browsers.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppCleanupAndReleaseClientResources()
        {
        }

        /// <summary>
        /// Receives the template after all sub-browsers and capabilities have been distributed.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppPreActivate(ITTSonetSdhDsnPdhBertSetupCtrl testTemplate)
        {
        }

        /// <summary>
        /// Runs after the preference and MS overhead injection IDs are created.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppActivateForModelIDs()
        {
        }

        /// <summary>
        /// Runs after the preference and MS overhead injection processors are assigned.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppActivateForProcessors()
        {
        }

        /// <summary>
        /// The only work done in the post-activate step.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppPostActivate()
        {
        }

        /// <summary>
        /// Runs before capabilities and MS overhead injection are cleared.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppPostDeactivate()
        {
        }

        /// <summary>
        /// Runs before the preference IDs are cleared.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppDeactivateForModelIDs()
        {
        }

        /// <summary>
        /// Runs before the preference processors are cleared.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppDeactivateForProcessors()
        {
        }

        /// <summary>
        /// Runs before the built-in layers publish their model IDs.
        /// </summary>
        protected virtual void OnPublishModelIDs(ISonetDsnScenarioAdaptiveContent content)
        {
        }

        /// <summary>
        /// Runs before the built-in layers publish their processors.
        /// </summary>
        protected virtual void OnPublishProcessors(ISonetDsnScenarioAdaptiveContent content)
        {
        }

        /// <summary>
        /// Runs before connector, SonetSdh and DsnPdh setup.
        /// </summary>
        protected virtual void OnSetupModels(ISonetDsnScenarioAdaptiveContent content)
        {
        }

        /// <summary>
        /// Runs after all built-in layers are cleaned up.
        /// </summary>
        protected virtual void OnCleanupModels()
        {
        }

        /// <summary>
        /// Runs after the built-in layers unpublish their model IDs.
        /// </summary>
        protected virtual void OnUnpublishModelIDs()
        {
        }

        /// <summary>
        /// Runs after the built-in layers unpublish their processors.
        /// </summary>
        protected virtual void OnUnpublishProcessors()
        {
        }

        /// <summary>
        /// A field initializer runs before the base constructor, so this listener exists before any
        /// lifecycle override can use it. It is the single instance registered in
        /// pre-initialization and wired in both initialize steps.
        /// </summary>
        private readonly IAdaptiveContentModelListener<ISonetDsnScenarioAdaptiveContent> m_sonetDsnDecoupledAcModelListener
            = new AdaptiveContentModelListener<ISonetDsnScenarioAdaptiveContent>();
    }
}
