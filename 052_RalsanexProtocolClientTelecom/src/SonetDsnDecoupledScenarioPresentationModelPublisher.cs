/*
 * Publishes the models and processors for a SONET/DSN test scenario whose transmit and receive
 * sides are set up independently, building on a base publisher that it constructs with
 * DirectionConfiguration.BothDecoupled. Lifecycle hooks cache the SONET/SDH Rx and Tx browsers,
 * turn their setup IDs into model IDs on activation, and clear both on deactivation and release.
 * When models are set up, the connector interface type on each side decides whether the SONET/SDH
 * child publisher runs both ways, Tx only or Rx only. The two flags stored then also gate
 * publishing of the MS overhead injection ID and processor. Those read the MS Tx browser saved in
 * that step, so OnSetupModels has to run before OnPublishModelIDs and OnPublishProcessors.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Besides its own scenario interface, the class answers for every provider interface listed;
    /// the properties and explicit members below return child publishers or stored model IDs for
    /// some of them.
    /// </summary>
    internal sealed class SonetDsnDecoupledScenarioPresentationModelPublisher :
        SonetDsnScenarioPresentationModelPublisher,
        ISonetDsnDecoupledScenarioPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        IInterfaceAndRsMsAlarmsErrorsZoomInModelProvider, ISfpModelProvider, ISonetSdhDsnPdhAlarmErrorModelProvider, IInterfaceAndRsMsAlarmsErrorsZoomInBoxModelProvider, ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider, ITxDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider, ITxDsnRxSonetDsnDecoupledSignalStructureAreaReportModelProvider, ITxOpticalTransportPerPortStatusModelProvider, ITxElectricalTransportPerPortStatusModelProvider, IRxElectricalTransportPerPortStatusModelProvider, IRxOpticalTransportPerPortStatusModelProvider, ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsModelProvider, ITxSonetDsnRxDsnDecoupledSignalStructureAreaModelProvider, ITxSonetDsnRxDsnDecoupledSignalStructureAreaReportModelProvider, ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider, ITxSonetDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider, ITxSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportModelProvider
    {
        /// <summary>
        /// Set when instrument resources are acquired and nulled on release; its SetupID feeds the
        /// Rx setup model ID during activation.
        /// </summary>
        private ITFSonetSdhBrowserRx SonetSdhBrowserRx { get; set; }

        private ITFSonetSdhBrowserTx SonetSdhBrowserTx { get; set; }

        /// <summary>
        /// Assigned only in OnSetupModels when the Tx connector uses a SONET/SDH rate, so it stays
        /// null for a DSN-only Tx side; it is cleared in OnCleanupModels only when the SONET/SDH
        /// child publisher is activated.
        /// </summary>
        private ITAMsTx MsTxBrowser { get; set; }

        #region constructors

        /// <summary>
        /// Every dependency goes straight to the base class, together with BothDecoupled as the
        /// direction and a false flag; the body adds nothing.
        /// </summary>
        public SonetDsnDecoupledScenarioPresentationModelPublisher
            (OrganizationID testScenarioId,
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
             IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController)
        : base(testScenarioId, presentationFamily, directorPresentationResources,
               scenarioActivatorStatusAdaptiveContent, dsnPdhModelPublisher,
               sonetSdhModelPublisher, connectorTxRxModelPublisher,
               patternTxRxModelPublisher, testCaseHandlerModelPublisher,
               clockSyncModelPublisher, sonetDsnScenarioAdaptiveModelContentController,
               patternRxLiveAdaptiveContentModelController,
               DirectionConfiguration.BothDecoupled, false)
        {}

        #endregion

        #region IDsnSonetTelecomScenarioApplicationCore implementation

        /// <summary>
        /// Caches the SONET/SDH sub-browsers of both feature browsers;
        /// OnSonetDsnTelecomAppActivateForModelIDs dereferences them, so this has to run first.
        /// </summary>
        protected override void OnSonetDsnTelecomAppAcquireAndBrowseInstrumentResources()
        {
            SonetSdhBrowserRx = SonetSdhDsnPdhBertFeatureBrowserRx.SonetSdh;
            SonetSdhBrowserTx = SonetSdhDsnPdhBertFeatureBrowserTx.SonetSdh;
        }

        protected override void OnSonetDsnTelecomAppCleanupAndReleaseInstrumentResources()
        {
            SonetSdhBrowserRx = null;
            SonetSdhBrowserTx = null;
        }

        protected override void OnTelecomAppUninitializeForModelIDs()
        {}

        protected override void OnTelecomAppUninitializeForProcessors()
        {}

        /// <summary>
        /// Wraps each browser's setup ID in a model ID, and these are what SonetSdhSetupRxID and
        /// SonetSdhSetupTxID return.
        /// </summary>
        protected override void OnSonetDsnTelecomAppActivateForModelIDs()
        {
            m_sonetSdhSetupRxID =
                InstrumentModelPublicationFactory.CreateModelID(SonetSdhBrowserRx.SetupID);
            m_sonetSdhSetupTxID =
                InstrumentModelPublicationFactory.CreateModelID(SonetSdhBrowserTx.SetupID);
        }

        protected override void OnSonetDsnTelecomAppDeactivateForModelIDs()
        {
            m_sonetSdhSetupRxID = null;
            m_sonetSdhSetupTxID = null;
        }

        /// <summary>
        /// Drops the browsers held by the connector and DSN/PDH child publishers; the SONET/SDH
        /// child's browsers are dropped in OnCleanupModels instead.
        /// </summary>
        protected override void OnSonetDsnTelecomAppPostDeactivate()
        {
            ConnectorModelPublisher.RxElectricalBrowser = null;
            ConnectorModelPublisher.TxElectricalBrowser = null;

            DsnPdhModelPublisher.DsnPdhTxBrowser = null;
            DsnPdhModelPublisher.DsnPdhRxBrowser = null;
        }

        /// <summary>
        /// Both child publishers follow this one through initialization, but only DSN/PDH is
        /// registered for activation below; the SONET/SDH publisher is activated and deactivated by
        /// hand in OnSetupModels and OnCleanupModels, depending on the interface types.
        /// </summary>
        protected override void OnRegisterInitializableChildren()
        {
            RegisterChildInitializable(DsnPdhModelPublisher);
            RegisterChildInitializable(SonetSdhModelPublisher);
        }

        protected override void OnRegisterActivableChildren()
        {
            RegisterChildActivable(DsnPdhModelPublisher);
        }

        #endregion IDsnSonetTelecomScenarioApplicationCore implementation

        #region SonetDsnScenarioPresentationModelPublisher implementation


        protected override void OnSetupModels(ISonetDsnScenarioAdaptiveContent content)
        {
            #region Cross Layer Setup

            // Example: a SONET-rate Tx connector and a DSN-rate Rx connector give m_useSonetTx
            // true and m_useSonetRx false, so the child runs TxOnly; if neither side is SONET/SDH,
            // its direction is left as it was and it is not activated.
            m_useSonetTx = SonetDsnUtil.IsSonetSdhSupportedRate(content.TxConnector.InterfaceType);
            m_useSonetRx = SonetDsnUtil.IsSonetSdhSupportedRate(content.RxConnector.InterfaceType);
            if (m_useSonetTx && m_useSonetRx)
            {
                SonetSdhModelPublisher.DirectionConfiguration = DirectionConfiguration.BothDecoupled;
            }
            else if (m_useSonetTx)
            {
                SonetSdhModelPublisher.DirectionConfiguration = DirectionConfiguration.TxOnly;
            }
            else if (m_useSonetRx)
            {
                SonetSdhModelPublisher.DirectionConfiguration = DirectionConfiguration.RxOnly;
            }
            if (m_useSonetTx || m_useSonetRx)
            {
                if (m_useSonetTx)
                {
                    SonetSdhModelPublisher.SonetSdhTxBrowser = SonetSdhDsnPdhBertFeatureBrowserTx.SonetSdh;
                }
                if (m_useSonetRx)
                {
                    SonetSdhModelPublisher.SonetSdhRxBrowser = SonetSdhDsnPdhBertFeatureBrowserRx.SonetSdh;
                }
                // The check stops the child from being activated a second time when models are set
                // up again while it is still active.
                if (SonetSdhModelPublisher.IsActivated == false)
                {
                    SonetSdhModelPublisher.Activate();
                }

                // Relies on SonetSdhBrowserTx having been cached by the acquire hook.
                if (m_useSonetTx)
                {
                    MsTxBrowser = SonetSdhBrowserTx.RsMs.Ms;
                }
            }

            #endregion
        }

        /// <summary>
        /// Browsers are cleared before Deactivate, and nothing is touched when the child was never
        /// activated, as happens when neither side is SONET/SDH.
        /// </summary>
        protected override void OnCleanupModels()
        {
            if (SonetSdhModelPublisher.IsActivated)
            {
                SonetSdhModelPublisher.SonetSdhTxBrowser = null;
                SonetSdhModelPublisher.SonetSdhRxBrowser = null;
                MsTxBrowser = null;
                SonetSdhModelPublisher.Deactivate();
            }
        }

        /// <summary>
        /// Only the first MS overhead injection ID is published; with a non-SONET Tx side nothing
        /// is assigned, so MsOhInjectionID keeps whatever value it had.
        /// </summary>
        protected override void OnPublishModelIDs(ISonetDsnScenarioAdaptiveContent content)
        {
            if (m_useSonetTx || m_useSonetRx)
            {
                if (m_useSonetTx)
                {
                    MsOhInjectionID = InstrumentModelPublicationFactory.CreateModelID(MsTxBrowser.MsOhInjectionID[0]);
                }
            }
        }

        /// <summary>
        /// Mirrors OnPublishModelIDs for the processor, again taking entry 0 and needing
        /// MsTxBrowser from OnSetupModels.
        /// </summary>
        protected override void OnPublishProcessors(ISonetDsnScenarioAdaptiveContent content)
        {
            if (m_useSonetTx || m_useSonetRx)
            {
                if (m_useSonetTx)
                {
                    MsOhInjection = MsTxBrowser.MsOhInjectionOperation[0];
                }
            }
        }

        protected override void OnUnpublishModelIDs()
        {
            MsOhInjectionID = null;
        }

        protected override void OnUnpublishProcessors()
        {
            MsOhInjection = null;
        }

        #endregion

        #region ISonetDsnDecoupledScenarioPresentationModelPublisher

        /// <summary>
        /// The Tx and Rx connector providers return the same connector publisher object; the
        /// DSN/PDH and HOP/LOP pairs below do the same with their own publishers.
        /// </summary>
        public IConnectorTxSetupModelProvider TxConnectorModelProvider
        {
            get { return ConnectorModelPublisher; }
        }

        public IConnectorRxSetupModelProvider RxConnectorModelProvider
        {
            get { return ConnectorModelPublisher; }
        }

        public IDsnPdhRxSetupModelProvider RxDsnPdhModelProvider
        {
            get { return DsnPdhModelPublisher; }
        }

        public IDsnPdhTxSetupModelProvider TxDsnPdhModelProvider
        {
            get { return DsnPdhModelPublisher;  }
        }

        public IHopLopTxInterfaceConfigurationModelProvider TxHopLopInterfaceModelProvider
        {
            get { return SonetSdhModelPublisher; }
        }

        public IHopLopRxInterfaceConfigurationModelProvider RxHopLopInterfaceModelProvider
        {
            get { return SonetSdhModelPublisher; }
        }

        /// <summary>
        /// Null until the activate hook has run, and null again after deactivation.
        /// </summary>
        public IModelID SonetSdhSetupRxID
        {
            get { return m_sonetSdhSetupRxID; }
        }

        public IModelID SonetSdhSetupTxID
        {
            get { return m_sonetSdhSetupTxID; }
        }

        #endregion

        #region Private Member Variables

        private IModelID m_sonetSdhSetupRxID = null;
        private IModelID m_sonetSdhSetupTxID = null;
        /// <summary>
        /// Recomputed on every OnSetupModels and read afterwards by the publish hooks.
        /// </summary>
        private bool m_useSonetTx = false;
        private bool m_useSonetRx = false;
        
        #endregion 

        #region Explicit Interface Members

        /// <summary>
        /// Both TestActivationID interface members return the same base value.
        /// </summary>
        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get { return TestActivationID; }
        }

        /// <summary>
        /// The expert-mode injection ID and control are passed through unchanged from the base
        /// class.
        /// </summary>
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get { return base.ExpertModeInjectionID; }
        }

        Instrument.FrameworkTypes.BaseApplication.IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get { return base.ExpertModeInjection; }
        }

        IModelID ISignalStructureAreaModelProvider.TestActivationID
        {
            get { return base.TestActivationID; }
        }

        #endregion
    }
}
