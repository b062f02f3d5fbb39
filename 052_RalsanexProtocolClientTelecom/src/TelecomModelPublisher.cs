/*
 * Publishes the telecom test scenario's models by extending the base application scenario
 * publisher and coordinating three child publishers given to the constructor: connector, pattern
 * and clock sync. Subclasses pass instrument browsers in through the protected Set...Browser
 * methods, and each method stores the browser and forwards it to the matching child. Each base
 * lifecycle override here is sealed. In the setup and activation stages it first wires shared
 * browsers, model IDs and operations into the children and into its own properties, then calls the
 * matching virtual OnTelecomApp hook. In the deactivation and cleanup stages it calls the hook
 * first and then clears what it had set. Most public properties forward to the connector or
 * pattern publisher, so pages, report sections and forms can read model IDs and control operations
 * from this one object.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Telecom Template Model Publisher.
    /// </summary>
    internal abstract class TelecomModelPublisher : ApplicationScenarioPresentationModelPublisher, ITelecomPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        IPerformanceMonitoringLayerSelectionModelProvider, ITestConfigReportSectionModelProvider
    {
        #region Private Fields

        /// <summary>
        /// Controller for live Rx traffic adaptive content. It is used only in OnAppPreInitialize,
        /// where it is registered together with PatternModelPublisher.
        /// </summary>
        private readonly IPatternRxLiveTrafficAdaptiveContentModelController m_patternRxLiveAdaptiveContentModelController; 

        #endregion

        #region Constructor, Destructor and Support Functions

        /// <summary>
        /// Constructor.
        /// </summary>
        protected TelecomModelPublisher(OrganizationID testScenarioId, 
                                        ApplicationCoreUnitPresentationFamily presentationFamily,
                                        IApplicationCoreDirectorResources directorPresentationResources,
                                        IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
                                        ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
                                        IConnectorTxRxModelPublisher  connectorTxRxModelPublisher,
                                        IClockSyncModelPublisher clockSyncModelPublisher,
                                        IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
                                        IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController,
                                        DirectionConfiguration directionConfiguration)
            : base(testScenarioId, presentationFamily, directorPresentationResources, scenarioActivatorStatusAdaptiveContent, testCaseHandlerModelPublisher)
        {
            // These guards run after the base constructor has already taken its own arguments, so
            // a null collaborator throws only once the base part has been built.
            // directionConfiguration is not checked.
            Guard.ThrowIfParamNull( connectorTxRxModelPublisher, "connectorTxRxModelPublisher");
            Guard.ThrowIfParamNull( patternTxRxModelPublisher, "patternTxRxModelPublisher");
            Guard.ThrowIfParamNull(clockSyncModelPublisher, "clockSyncModelPublisher");
            Guard.ThrowIfParamNull(patternRxLiveAdaptiveContentModelController, "patternRxLiveAdaptiveContentModelController");
        
            // Set only here through a private setter, so the value is fixed for the object's life.
            // IsTxPresent, IsRxPresent and the forwarding into both publishers in
            // OnAppAcquireAndBrowseClientResources all read this one value.
            DirectionConfiguration = directionConfiguration;

            // The three child publishers are set only in the constructor. OnAppPreInitialize
            // registers them as initializable and activable children, and they receive browsers
            // and model browsers in the later stages.
            ConnectorModelPublisher = connectorTxRxModelPublisher;
            PatternModelPublisher = patternTxRxModelPublisher;

            ClockSyncModelPublisher = clockSyncModelPublisher;

            // Stored without being forwarded anywhere else until OnAppPreInitialize registers it
            // as adaptive content.
            m_patternRxLiveAdaptiveContentModelController = patternRxLiveAdaptiveContentModelController;
        }
        
        #endregion

        #region Interface Methods

        /// <summary>
        /// Set connector Tx browser.
        /// </summary>
        /// <param name="browser">Connector Tx browser</param>
        protected void SetConnectorTxBrowser(ITFConnectorBrowserTx browser)
        {
            // Keeps a local reference and hands the same browser to the connector publisher.
            // OnAppPostDeactivate clears the publisher's reference.
            ConnectorTxBrowser = browser;
            ConnectorModelPublisher.TxConnectorBrowser = browser;
        }

        /// <summary>
        /// Set connector Rx browser.
        /// </summary>
        /// <param name="browser">Connector Rx browser</param>
        protected void SetConnectorRxBrowser(ITFConnectorBrowserRx browser)
        {
            // Same pattern as the Tx setter. The connector publisher's RxConnectorBrowser is
            // cleared again in OnAppPostDeactivate.
            ConnectorRxBrowser = browser;
            ConnectorModelPublisher.RxConnectorBrowser = browser;
        }

        /// <summary>
        /// Set interface Tx browser.
        /// </summary>
        /// <param name="browser">Tx Interface browser</param>
        protected void SetInterfaceTxBrowser(ITFInterfaceBrowserTx browser)
        {
            // The connector publisher receives the interface browser as well as the connector
            // browsers, so it holds both halves of each direction.
            InterfaceTxBrowser = browser;
            ConnectorModelPublisher.TxInterfaceBrowser = browser;
        }

        /// <summary>
        /// Set interface Rx browser.
        /// </summary>
        /// <param name="browser">Rx Interface browser</param>
        protected void SetInterfaceRxBrowser(ITFInterfaceBrowserRx browser)
        {
            // Mirrors SetInterfaceTxBrowser for the receive side. The publisher's copy is cleared
            // in OnAppPostDeactivate.
            InterfaceRxBrowser = browser;
            ConnectorModelPublisher.RxInterfaceBrowser = browser;
        }

        /// <summary>
        /// Set pattern Tx browser.
        /// </summary>
        /// <param name="patternTxBrowser">Pattern Tx browser</param>
        protected void SetPatternTxBrowser( ITFPatternBrowserTx patternTxBrowser )
        {
            // A non-null PatternTxBrowser is the switch that OnAppActivateForModelIDs and
            // OnAppActivateForProcessors test before they build the Tx pattern injection ID and
            // operation.
            PatternTxBrowser = patternTxBrowser;
            PatternModelPublisher.PatternTxBrowser = patternTxBrowser;
            
            // Reads TA from the browser just stored, so a null argument throws a
            // NullReferenceException here after the two assignments above have already taken
            // effect.
            PatternTestAppTxBrowser = PatternTxBrowser.TA;   
        }

        /// <summary>
        /// Set pattern Rx browser.
        /// </summary>
        /// <param name="patternRxBrowser">Pattern Rx browser.</param>
        protected void SetPatternRxBrowser(ITFPatternBrowserRx patternRxBrowser)
        {
            // A non-null PatternRxBrowser is the switch for the Rx pattern IDs and operations in
            // the activation stages. Those stages then read PatternTestAppRxBrowser and SdtBrowser
            // directly, so the derived browsers below must be set in the same call.
            PatternRxBrowser = patternRxBrowser;
            PatternModelPublisher.PatternRxBrowser = patternRxBrowser;

            // TA, Rtd and Sdt are taken from the browser at the moment it is set. If a later call
            // passes another browser, all three are replaced together. Rtd is stored but not read
            // elsewhere in this class.
            PatternTestAppRxBrowser = PatternRxBrowser.TA;
            RtdBrowser = PatternRxBrowser.Rtd;
            SdtBrowser = PatternRxBrowser.Sdt;
        }

        /// <summary>
        /// Set clock sync browser.
        /// </summary>
        /// <param name="browser">Clock sync browser</param>
        protected void SetClockSyncBrowser(IClockSync browser)
        {
            // Clock sync follows the same store-and-forward pattern as the connector and pattern
            // setters.
            ClockSyncBrowser = browser;
            ClockSyncModelPublisher.ClockSyncBrowser = browser;
        }

        /// <summary>
        /// Isolated method for verifying if Tx direction is present in the device.
        /// </summary>
        /// <returns>True if Tx is present in the Device.</returns>
        protected bool IsTxPresent()
        {
            // True for any configuration except RxOnly. With TxOnly, IsTxPresent is true and
            // IsRxPresent is false. With a value that is neither TxOnly nor RxOnly, both methods
            // return true.
            return DirectionConfiguration != DirectionConfiguration.RxOnly;
        }

        /// <summary>
        /// Isolated method for verifying if Rx direction is present in the device.
        /// </summary>
        /// <returns>True if Rx is present in the Device.</returns>
        protected bool IsRxPresent()
        {
            // The mirror of IsTxPresent: only TxOnly makes this false. RxOnly gives true here and
            // false for Tx.
            return DirectionConfiguration != DirectionConfiguration.TxOnly;
        }

        #endregion

        #region ApplicationScenarioPresentationModelPublisher Overrides

        #region Setup
        /// <summary>
        /// OnAppPreInitialize.
        /// </summary>
        protected sealed override void OnAppPreInitialize()
        {
            // Because this override is sealed, subclasses cannot skip this order. The live Rx
            // adaptive content is paired with the pattern publisher first, then the three children
            // are registered for initialization, then for activation. Only after that does the
            // subclass hook run.
            RegisterAdaptiveContent(m_patternRxLiveAdaptiveContentModelController, PatternModelPublisher);
            RegisterInitializableChildren();
            RegisterActivableChildren();
            OnTelecomAppPreInitialize();
        }

        /// <summary>
        /// OnAppAcquireAndBrowseInstrumentResources.
        /// </summary>
        protected sealed override void OnAppAcquireAndBrowseInstrumentResources()
        {
            // Instrument resource acquisition is left entirely to subclasses.
            OnTelecomAppAcquireAndBrowseInstrumentResources();
        }

        /// <summary>
        /// OnAppAcquireAndBrowseClientResources.
        /// </summary>
        protected sealed override void OnAppAcquireAndBrowseClientResources()
        {
            // The scenario manager container must implement ITelecomScenarioManagerBrowser.
            // Otherwise the as-cast yields null and the guard throws before any child publisher is
            // wired.
            TelecomScenarioManagerBrowser = ScenarioManagerModelContainer as ITelecomScenarioManagerBrowser;
            Guard.ThrowIfParamNull(TelecomScenarioManagerBrowser, "TelecomScenarioManagerModelBrowser");

            // The director container must likewise implement
            // IApplicationGlobalizationModelBrowser. The same instance is given to both the
            // connector and the pattern publisher.
            var directorModelBrowser = DirectorModelContainer as IApplicationGlobalizationModelBrowser;
            Guard.ThrowIfParamNull(directorModelBrowser, "directorModelBrowser");

            // The connector publisher gets its model browser from the telecom scenario manager.
            // Its global injection browser comes from an as-cast that is not checked here, so it
            // is null when the container lacks IGlobalInjectionModelBrowser.
            ConnectorModelPublisher.ConnectorModelBrowser = TelecomScenarioManagerBrowser.ConnectorModelBrowser;
            ConnectorModelPublisher.GlobalInjectionModelBrowser = ScenarioManagerModelContainer as IGlobalInjectionModelBrowser;
            ConnectorModelPublisher.ApplicationGlobalizationModelBrowser = directorModelBrowser;
            ConnectorModelPublisher.DirectionConfiguration = DirectionConfiguration;

            PatternModelPublisher.ApplicationGlobalizationModelBrowser = directorModelBrowser;
            // Here the result of the as-cast is explicitly cast to IGlobalInjectionModelBrowser. A
            // container that is not an IApplicationScenarioManagerModelBrowser gives null. One
            // that is, but lacks IGlobalInjectionModelBrowser, throws InvalidCastException.
            PatternModelPublisher.GlobalInjectionModelBrowser = (IGlobalInjectionModelBrowser)(ScenarioManagerModelContainer as IApplicationScenarioManagerModelBrowser);
            PatternModelPublisher.PatternModelBrowser = TelecomScenarioManagerBrowser.PatternModelBrowser;
            // Both publishers receive the same DirectionConfiguration that IsTxPresent and
            // IsRxPresent use.
            PatternModelPublisher.DirectionConfiguration = DirectionConfiguration;

            // The subclass hook runs last, so overrides can rely on TelecomScenarioManagerBrowser
            // and the child publishers' model browsers already being set.
            OnTelecomAppAcquireAndBrowseClientResources();
        }
        #endregion

        #region ModelID Lifetime
        /// <summary>
        /// OnAppInitializeForModelIDs.
        /// </summary>
        protected sealed override void OnAppInitializeForModelIDs()
        {
            // Model ID initialization is delegated wholly to subclasses. Activation-time IDs are
            // created in OnAppActivateForModelIDs instead.
            OnTelecomAppInitializeForModelIDs();
        }

        /// <summary>
        /// OnAppInitializeForProcessors.
        /// </summary>
        protected sealed override void OnAppInitializeForProcessors()
        {
            // Processor initialization is likewise delegated wholly to subclasses.
            OnTelecomAppInitializeForProcessors();
        }
        #endregion

        #region UnInitialize
        /// <summary>
        /// OnAppPostUninitialize.
        /// </summary>
        protected sealed override void OnAppPostUninitialize()
        {
            // Pure pass-through to the subclass hook.
            OnTelecomAppPostUninitialize();
        }

        /// <summary>
        /// OnAppUninitializeForModelIDs.
        /// </summary>
        protected sealed override void OnAppUninitializeForModelIDs()
        {
            OnTelecomAppUninitializeForModelIDs();
        }

        /// <summary>
        /// OnAppUninitializeForProcessors.
        /// </summary>
        protected sealed override void OnAppUninitializeForProcessors()
        {
            OnTelecomAppUninitializeForProcessors();
        }
        #endregion

        #region Activation
        /// <summary>
        /// OnAppPreActivate.
        /// </summary>
        protected sealed override void OnAppPreActivate()
        {
            // The base's TestCaseHandlerBrowser is handed to all three child publishers before
            // activation. The clock sync publisher names the property TestCaseBrowser.
            ConnectorModelPublisher.TestCaseHandlerBrowser = TestCaseHandlerBrowser;

            ClockSyncModelPublisher.TestCaseBrowser = TestCaseHandlerBrowser;
            // A direct cast, so a scenario manager container without
            // ITelecomScenarioManagerBrowser throws InvalidCastException here rather than yielding
            // null.
            ClockSyncModelPublisher.ClockSyncModelBrowser = ((ITelecomScenarioManagerBrowser)ScenarioManagerModelContainer).ClockSyncModelBrowser;

            PatternModelPublisher.TestCaseHandlerBrowser = TestCaseHandlerBrowser;

            // One capabilities object is shared by the clock sync and connector publishers. If the
            // module reports none, the guard throws and the subclass hook is not reached.
            var interfaceCapabilities = ModuleCapabilities.GetCapabilities<IInterfaceCapabilities>();
            Guard.ThrowIfParamNull(interfaceCapabilities, "interfaceCapabilities");
            ClockSyncModelPublisher.InterfaceCapabilities = interfaceCapabilities;
            ConnectorModelPublisher.InterfaceCapabilities = interfaceCapabilities;

            OnTelecomAppPreActivate();
        }

        /// <summary>
        /// OnAppActivateForModelIDs.
        /// </summary>
        protected sealed override void OnAppActivateForModelIDs()
        {
            // The eight Rx pattern IDs are created only if SetPatternRxBrowser was called since
            // the last OnAppPostDeactivate. They are read from the TA and Sdt browsers that call
            // derived.
            if(PatternRxBrowser != null)
            {
                PatternStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(PatternTestAppRxBrowser.StatisticID);
                PatternSdtStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(SdtBrowser.StatisticID);
                PatternSdtThresholdInjectionID = InstrumentModelPublicationFactory.CreateModelID(SdtBrowser.ThresholdInjectionID);

                PatternSdtThresholdStatisticID = InstrumentModelPublicationFactory.CreateModelID(SdtBrowser.ThresholdStatisticID);
                PatternThresholdStatisticID = InstrumentModelPublicationFactory.CreateModelID(PatternTestAppRxBrowser.ThresholdStatisticID);
                PatternSdtConfigurationID = InstrumentModelPublicationFactory.CreateModelID(SdtBrowser.ConfigurationID);
                PatternSdtInjectionID = InstrumentModelPublicationFactory.CreateModelID(SdtBrowser.InjectionID);
                PatternThresholdInjectionID = InstrumentModelPublicationFactory.CreateModelID(PatternTestAppRxBrowser.ThresholdInjectionID);
            }

            // The Tx side yields a single ID, the pattern injection ID. It is created from the TA
            // browser that SetPatternTxBrowser derived.
            if(PatternTxBrowser != null)
            {
                PatternInjectionID = InstrumentModelPublicationFactory.CreateModelID(PatternTestAppTxBrowser.InjectionID);
            }

            // The verdict settings ID and the test timer ID are created every time, whatever the
            // direction. They use the client factory because their sources are client-side model
            // browsers, whereas the pattern IDs above come from instrument browsers.
            var tScenarioMgrModelBrowser = ScenarioManagerModelContainer as ITelecomScenarioManagerBrowser;
            TelecomPassFailVerdictSettingsID = ClientModelPublicationFactory.CreateModelID(tScenarioMgrModelBrowser.TelecomPassFailVerdictSettingsID);
            
            var scenarioMgrModelBrowser = (IApplicationScenarioManagerModelBrowser)ScenarioManagerModelContainer;
            TestTimerID = ClientModelPublicationFactory.CreateModelID(scenarioMgrModelBrowser.TestCaseHandlerModelBrowser.DbTestTimerID);

            // The subclass hook runs after all shared IDs exist, so it may use them.
            OnTelecomAppActivateForModelIDs();
		}
        
        /// <summary>
        /// OnAppActivateForProcessors.
        /// </summary>
        protected sealed override void OnAppActivateForProcessors()
        {
            // Uses the same browser checks as the ID stage, so each operation is present exactly
            // when its ID was created. Rx gives three Sdt operations plus the threshold injection;
            // Tx gives the injection operation.
            if(PatternRxBrowser != null)
            {
                PatternSdtThresholdInjection = SdtBrowser.SdtThresholdInjectionOperation;
                PatternSdtConfiguration = SdtBrowser.ConfigurationOperation;
                PatternSdtInjection = SdtBrowser.InjectionOperation;

                PatternThresholdInjection = PatternTestAppRxBrowser.ThresholdInjectionOperation;
            }
            
            if(PatternTxBrowser != null)
            {
                PatternInjectionOperation = PatternTestAppTxBrowser.InjectionOperation;
            }

            // TestActivationCtrl is updated only when a test case handler browser exists.
            // Otherwise it keeps its current value, which is null on first activation and after
            // each OnAppDeactivateForProcessors.
            if(TestCaseHandlerBrowser != null)
            {
                TestActivationCtrl = TestCaseHandlerBrowser.TestActivationCtrl;
            }

            var tScenarioMgrModelBrowser = ScenarioManagerModelContainer as ITelecomScenarioManagerBrowser;

            // This publisher is connected into the verdict settings processor before the processor
            // is exposed. It supplies the expert mode and test activation values through its
            // explicit dependency-provider members at the end of the class.
            // OnAppDeactivateForProcessors undoes this with DisconnectModels.
            tScenarioMgrModelBrowser.TelecomPassFailVerdictSettingsProcessor.ConnectModels(this);
            TelecomPassFailVerdictSettings = tScenarioMgrModelBrowser.TelecomPassFailVerdictSettingsProcessor;

            var scenarioMgrModelBrowser = (IApplicationScenarioManagerModelBrowser)ScenarioManagerModelContainer;
            // The test timer control comes from the same test case handler model browser that
            // supplied TestTimerID in the ID stage.
            TestTimer = scenarioMgrModelBrowser.TestCaseHandlerModelBrowser.TestTimerCtrl;

            // The shell container is as-cast and then used without a check, so a container that is
            // not an IApplicationShellModelBrowser fails here with a NullReferenceException.
            var tAppShellModelBrowser = ShellModelContainer as IApplicationShellModelBrowser;
            RestoreDefaultOperation = tAppShellModelBrowser.RestoreDefaultProcessor;

            // Copies the base's TestPortal and builds its model ID from it in the processor stage,
            // not in the ID stage.
            TestPortalSetup = TestPortal;
            TestPortalID = InstrumentModelPublicationFactory.CreateModelID(TestPortalSetup.TestPortalID);

            OnTelecomAppActivateForProcessors();
        }

        /// <summary>
        /// OnAppDeactivateForModelIDs.
        /// </summary>
        protected sealed override void OnAppDeactivateForModelIDs()
        {
            // The subclass hook runs first, so overrides can still read the IDs while they tear
            // down their own state. Afterwards every ID this class created is cleared. The
            // TestTimer control is also cleared here, together with its ID.
            OnTelecomAppDeactivateForModelIDs();
            
            PatternStatisticRxID = null;
            PatternSdtStatisticRxID = null;
            PatternSdtThresholdInjectionID = null;
            PatternSdtThresholdStatisticID = null;
            PatternThresholdStatisticID = null;
            PatternThresholdInjectionID = null;
            PatternInjectionID = null;
            PatternSdtConfigurationID = null;
            PatternSdtInjectionID = null;
            TelecomPassFailVerdictSettingsID = null;
            TestTimer = null;
            TestTimerID = null;
        }

        /// <summary>
        /// OnAppDeactivateForProcessors.
        /// </summary>
        protected sealed override void OnAppDeactivateForProcessors()
        {
            // The teardown order is the reverse of activation. The subclass hook runs, then the
            // operations and controls are cleared, and the verdict settings processor is
            // disconnected last.
            OnTelecomAppDeactivateForProcessors();

            PatternSdtThresholdInjection = null;
            PatternSdtConfiguration = null;
            PatternSdtInjection = null;
            PatternThresholdInjection = null;
            PatternInjectionOperation = null;

            TestActivationCtrl = null;
            TelecomPassFailVerdictSettings = null;
            TestTimer = null;
            RestoreDefaultOperation = null;

            TestPortalSetup = null;
            TestPortalID = null;

            var tScenarioMgrModelBrowser = ScenarioManagerModelContainer as ITelecomScenarioManagerBrowser;
            // The container is as-cast again and used without a null check. This relies on the
            // same ITelecomScenarioManagerBrowser requirement that
            // OnAppAcquireAndBrowseClientResources enforces.
            tScenarioMgrModelBrowser.TelecomPassFailVerdictSettingsProcessor.DisconnectModels();
        }
        #endregion

        #region PostActivation
        /// <summary>
        /// OnAppPostDeactivate.
        /// </summary>
        protected sealed override void OnAppPostDeactivate()
        {
            // Clears what OnAppPreActivate and the Set...Browser methods handed to the children,
            // then the local pattern browsers. After this, the pattern IDs and operations are
            // skipped at the next activation unless SetPatternTxBrowser or SetPatternRxBrowser is
            // called again.
            OnTelecomAppPostDeactivate();

            // The capabilities object that OnAppPreActivate shared with both publishers is
            // released from both of them.
            ClockSyncModelPublisher.InterfaceCapabilities = null;
            ConnectorModelPublisher.InterfaceCapabilities = null;

            ClockSyncModelPublisher.TestCaseBrowser = null;
            ClockSyncModelPublisher.ClockSyncModelBrowser = null;

            ConnectorModelPublisher.TestCaseHandlerBrowser = null;
            ConnectorModelPublisher.TxConnectorBrowser = null;
            ConnectorModelPublisher.TxInterfaceBrowser = null;
            ConnectorModelPublisher.RxConnectorBrowser = null;
            ConnectorModelPublisher.RxInterfaceBrowser = null;

            PatternModelPublisher.TestCaseHandlerBrowser = null;
            PatternModelPublisher.PatternRxBrowser = null;
            PatternModelPublisher.PatternTxBrowser = null;

            // The derived TA, Sdt and Rtd browsers are cleared together with their parent
            // browsers. This keeps the activation null checks consistent with the browsers that
            // are read inside them.
            PatternTxBrowser = null;
            PatternRxBrowser = null;
            PatternTestAppTxBrowser = null;
            PatternTestAppRxBrowser = null;
            SdtBrowser = null;
            RtdBrowser = null;
        }
        
        /// <summary>
        /// OnAppPostActivate.
        /// </summary>
        protected sealed override void OnAppPostActivate()
        {
            // Pure pass-through to the subclass hook after activation.
            OnTelecomAppPostActivate();
        }
        #endregion

        #region Exit
        /// <summary>
        /// OnAppPostInitialize.
        /// </summary>
        protected sealed override void OnAppPostInitialize()
        {
            // Pure pass-through after initialization.
            OnTelecomAppPostInitialize();
        }

        /// <summary>
        /// OnAppPreDeactivate.
        /// </summary>
        protected sealed override void OnAppPreDeactivate()
        {
            // Runs before the deactivation stages, which call their own hooks before clearing
            // state.
            OnTelecomAppPreDeactivate();
        }

        /// <summary>
        /// OnAppCleanupAndReleaseInstrumentResources.
        /// </summary>
        protected sealed override void OnAppCleanupAndReleaseInstrumentResources()
        {
            // Instrument resource release is delegated wholly to subclasses.
            OnTelecomAppCleanupAndReleaseInstrumentResources();
        }
        #endregion

        #region Browse
        /// <summary>
        /// OnAppCleanupAndReleaseClientResources.
        /// </summary>
        protected sealed override void OnAppCleanupAndReleaseClientResources()
        {
            // The hook runs first while the scenario manager browser is still set. Then exactly
            // the references wired in OnAppAcquireAndBrowseClientResources are cleared, apart from
            // DirectionConfiguration, which stays as set.
            OnTelecomAppCleanupAndReleaseClientResources();

            TelecomScenarioManagerBrowser = null;

            ConnectorModelPublisher.ConnectorModelBrowser = null;
            ConnectorModelPublisher.GlobalInjectionModelBrowser = null;
            ConnectorModelPublisher.ApplicationGlobalizationModelBrowser = null;

            PatternModelPublisher.ApplicationGlobalizationModelBrowser = null;
            PatternModelPublisher.GlobalInjectionModelBrowser = null;
            PatternModelPublisher.PatternModelBrowser = null;
        }
        #endregion

        #region Abstracts
        /// <summary>
        /// OnTelecomAppPreInitialize.
        /// </summary>
        protected virtual void OnTelecomAppPreInitialize()
        {
        }

        /// <summary>
        /// OnTelecomAppInitializeForModelIDs.
        /// </summary>
        protected virtual void OnTelecomAppInitializeForModelIDs()
        {
        }

        /// <summary>
        /// OnTelecomAppInitializeForProcessors.
        /// </summary>
        protected virtual void OnTelecomAppInitializeForProcessors()
        {
        }

        /// <summary>
        /// OnTelecomAppPreActivate
        /// </summary>
        protected virtual void OnTelecomAppPreActivate()
        {
        }

        /// <summary>
        /// OnTelecomAppActivateForModelIDs. 
        /// </summary>
        protected virtual void OnTelecomAppActivateForModelIDs()
        {
        }

        /// <summary>
        /// OnTelecomAppActivateForProcessors.
        /// </summary>
        protected virtual void OnTelecomAppActivateForProcessors()
        {
        }

        /// <summary>
        /// OnTelecomAppDeactivateForModelIDs.
        /// </summary>
        protected virtual void OnTelecomAppDeactivateForModelIDs()
        {
        }

        /// <summary>
        /// OnTelecomAppDeactivateForProcessors.
        /// </summary>
        protected virtual void OnTelecomAppDeactivateForProcessors()
        {
        }

        /// <summary>
        /// OnTelecomAppPostDeactivate.
        /// </summary>
        protected virtual void OnTelecomAppPostDeactivate()
        {
        }

        /// <summary>
        /// OnTelecomAppAcquireAndBrowseInstrumentResources.
        /// </summary>
        protected virtual void OnTelecomAppAcquireAndBrowseInstrumentResources()
        {
        }

        /// <summary>
        /// OnTelecomAppAcquireAndBrowseClientResources.
        /// </summary>
        protected virtual void OnTelecomAppAcquireAndBrowseClientResources()
        {
        }

        /// <summary>
        /// OnTelecomAppPostActivate.
        /// </summary>
        protected virtual void OnTelecomAppPostActivate()
        {
        }

        /// <summary>
        /// OnTelecomAppPostInitialize.
        /// </summary>
        protected virtual void OnTelecomAppPostInitialize()
        {
        }

        /// <summary>
        /// OnTelecomAppPostUninitialize.
        /// </summary>
        protected virtual void OnTelecomAppPostUninitialize()
        {
        }

        /// <summary>
        /// OnTelecomAppPreDeactivate.
        /// </summary>
        protected virtual void OnTelecomAppPreDeactivate()
        {
        }

        /// <summary>
        /// OnTelecomAppCleanupAndReleaseInstrumentResources.
        /// </summary>
        protected virtual void OnTelecomAppCleanupAndReleaseInstrumentResources()
        {
        }

        /// <summary>
        /// OnTelecomAppCleanupAndReleaseClientResources.
        /// </summary>
        protected virtual void OnTelecomAppCleanupAndReleaseClientResources()
        {
        }

        /// <summary>
        /// OnTelecomAppUninitializeForModelIDs.
        /// </summary>
        protected virtual void OnTelecomAppUninitializeForModelIDs()
        {
        }

        /// <summary>
        /// OnTelecomAppUninitializeForProcessors.
        /// </summary>
        protected virtual void OnTelecomAppUninitializeForProcessors()
        {
        }

        #endregion



        /// <summary>
        /// Registers the same three child publishers, in the same order, that
        /// RegisterActivableChildren uses. Both methods are called only from OnAppPreInitialize.
        /// </summary>
        private void RegisterInitializableChildren()
        {
            RegisterChildInitializable(ConnectorModelPublisher);
            RegisterChildInitializable(PatternModelPublisher);
            RegisterChildInitializable(ClockSyncModelPublisher);
        }

        /// <summary>
        /// The activable registration mirrors the initializable one, so each child takes part in
        /// both lifecycles.
        /// </summary>
        private void RegisterActivableChildren()
        {
            RegisterChildActivable(ConnectorModelPublisher);
            RegisterChildActivable(PatternModelPublisher);
            RegisterChildActivable(ClockSyncModelPublisher);
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Set only in the constructor and null-guarded there, so subclasses can use these three
        /// publishers at any stage.
        /// </summary>
        protected IConnectorTxRxModelPublisher ConnectorModelPublisher { get; private set; }
        protected IPatternPresentationModelPublisherTxRx PatternModelPublisher { get; private set; }
        protected IClockSyncModelPublisher ClockSyncModelPublisher { get; private set; }
        /// <summary>
        /// Non-null only between OnAppAcquireAndBrowseClientResources and
        /// OnAppCleanupAndReleaseClientResources.
        /// </summary>
        protected ITelecomScenarioManagerBrowser TelecomScenarioManagerBrowser { get; private set; }

        #endregion

        #region Private Properties

        /// <summary>
        /// The pattern browsers and the four derived from them are cleared in OnAppPostDeactivate.
        /// The clock sync, connector and interface copies are set only by their Set...Browser
        /// methods.
        /// </summary>
        private ITFPatternBrowserTx PatternTxBrowser { get; set; }
        private ITFPatternBrowserRx PatternRxBrowser { get; set; }
        private IClockSync ClockSyncBrowser { get; set; }
        /// <summary>
        /// Declared as ITFConnectorSetupBrowser even though the Tx and Rx setters take the
        /// direction-specific browser interfaces.
        /// </summary>
        private ITFConnectorSetupBrowser ConnectorTxBrowser { get; set; }
        private ITFConnectorSetupBrowser ConnectorRxBrowser { get; set; }
        private ITFInterfaceBrowserTx InterfaceTxBrowser { get; set; }
        private ITFInterfaceBrowserRx InterfaceRxBrowser { get; set; }
        private ITAPatternRx PatternTestAppRxBrowser { get; set; }
        private ITAPatternTx PatternTestAppTxBrowser { get; set; }
        private ITARtd RtdBrowser { get; set; }
        private ITASdt SdtBrowser { get; set; }

        #endregion

        #region IConnectorModelProvider Implementation

        /// <summary>
        /// Like the connector members below, this forwards to the connector publisher on each read.
        /// Nothing is cached, so the value changes as the publisher's state changes.
        /// </summary>
        public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        { 
            get { return ConnectorModelPublisher.InterfaceNameGlobalizationProcessor; }
        }

        #endregion

        #region IConnectorTxModelProvider Implementation

        public IModelID OpticalConnectorInjectionID
        {
            // Read at call time from the connector publisher. OpticalConnectorTxInjectionID below
            // returns this same value.
            get { return ConnectorModelPublisher.OpticalConnectorInjectionID; }
        }

        public Instrument.TFConnectorTypes.IDbOpConnInjectionCtrl OpticalConnectorInjectionOperation
        {
            get { return ConnectorModelPublisher.OpticalConnectorInjectionOperation; }
        }

        /// <summary>
        /// Returns the connector publisher's OpticalConnectorSetupTxID.
        /// OpticalConnectorConfigurationTxID returns that same ID under another name.
        /// </summary>
        public IModelID OpticalConnectorTxID
        {
            get { return ConnectorModelPublisher.OpticalConnectorSetupTxID; }
        }

        public Instrument.TFConnectorTypes.IDbOpConnConfigurationTxCtrl OpticalConnectorTxSetupOperation
        {
            get { return ConnectorModelPublisher.OpticalConnectorTxSetupOperation; }
        }

        /// <summary>
        /// OpticalConnectorTxStatisticID below is an alias that returns this value.
        /// </summary>
        public IModelID OpticalConnectorStatisticTxID
        {
            get { return ConnectorModelPublisher.OpticalConnectorStatisticTxID; }
        }

        #endregion

        #region IConnectorRxModelProvider Implementation

        /// <summary>
        /// ElectricalConnectorRxStatisticID returns the same publisher value under a second name.
        /// </summary>
        public IModelID ElectricalConnectorStatisticRxID
        {
            get { return ConnectorModelPublisher.ElectricalConnectorStatisticRxID; }
        }

        /// <summary>
        /// Shares its source, OpticalConnectorSetupTxID, with OpticalConnectorTxID.
        /// </summary>
        public IModelID OpticalConnectorConfigurationTxID
        {
            get { return ConnectorModelPublisher.OpticalConnectorSetupTxID; }
        }

        public IModelID OpticalConnectorStatisticRxID
        {
            get { return ConnectorModelPublisher.OpticalConnectorStatisticRxID; }
        }

        /// <summary>
        /// The connector publisher's InterfaceSetupRxID is exposed as InterfaceSetupRxID,
        /// InterfaceSetupID and InterfaceRxID.
        /// </summary>
        public IModelID InterfaceSetupRxID
        {
            get { return ConnectorModelPublisher.InterfaceSetupRxID; }
        }

        #endregion

        #region IConnectorRxTxModelProvider Implementation

        /// <summary>
        /// The only member here that exposes the publisher's InterfaceSetupTxID.
        /// </summary>
        public IModelID InterfaceSetupTxID
        {
            get { return ConnectorModelPublisher.InterfaceSetupTxID; }
        }

        public IModelID FrequencyRxID
        {
            get { return ConnectorModelPublisher.FrequencyRxID; }
        }

        public IModelID ConnectorSetupTxID
        {
            get { return ConnectorModelPublisher.ConnectorSetupTxID; }
        }

        /// <summary>
        /// ConnectorSetupRxID is exposed under three names: ConnectorSetupRxID, ConnectorSetupID
        /// and ConnectorRxID.
        /// </summary>
        public IModelID ConnectorSetupRxID
        {
            get { return ConnectorModelPublisher.ConnectorSetupRxID; }
        }

        /// <summary>
        /// Takes the Rx setup ID, so this direction-neutral name gives the same value as
        /// ConnectorSetupRxID.
        /// </summary>
        public IModelID ConnectorSetupID
        {
            get { return ConnectorModelPublisher.ConnectorSetupRxID; }
        }

        /// <summary>
        /// Also uses the Rx interface setup ID, matching ConnectorSetupID.
        /// </summary>
        public IModelID InterfaceSetupID
        {
            get { return ConnectorModelPublisher.InterfaceSetupRxID; }
        }

        #endregion

        #region IConnectorRxModelProvider, IConnectorRxTxModelProvider Implementation

        /// <summary>
        /// Second name for the publisher's ElectricalConnectorStatisticRxID.
        /// </summary>
        public IModelID ElectricalConnectorRxStatisticID
        {
            get { return ConnectorModelPublisher.ElectricalConnectorStatisticRxID; }
        }

        /// <summary>
        /// Second name for OpticalConnectorStatisticRxID.
        /// </summary>
        public IModelID OpticalConnectorRxStatisticID
        {
            get { return ConnectorModelPublisher.OpticalConnectorStatisticRxID; }
        }


        #endregion

        #region Frequency Tx Implementation

        public IModelID FrequencyTxID
        {
            // The Tx frequency ID and operation come from the connector publisher, unlike
            // FrequencyRxID, which is listed with the Rx/Tx ID group.
            get { return ConnectorModelPublisher.FrequencyTxID; }
        }

        public IDbFrequencyTxCtrl FrequencyTxOperation
        {
            get { return ConnectorModelPublisher.FrequencyTxOperation; }
        }

        #endregion
     
        #region Connector Rx Setup

        /// <summary>
        /// Third name for the publisher's ConnectorSetupRxID.
        /// </summary>
        public IModelID ConnectorRxID
        {
            get { return ConnectorModelPublisher.ConnectorSetupRxID; }
        }

        public IModelID ConnectorRxInterfaceCorrelatorID
        {
            // Exposes the publisher's ConnectorInterfaceCorrelatorRxID under this provider's
            // naming.
            get { return ConnectorModelPublisher.ConnectorInterfaceCorrelatorRxID; }
        }

        /// <summary>
        /// The Rx connector setup control, read from the publisher on each access.
        /// </summary>
        public IDbConnectorSetupCtrl ConnectorRxSetupOperation
        {
            get { return ConnectorModelPublisher.ConnectorSetupRxOperation; }
        }

        #endregion

        #region Electrical Connector Setup

        public IModelID ElectricalConnectorRxID
        {
            // The electrical Rx setup ID and its control are forwarded as a pair from the
            // connector publisher.
            get { return ConnectorModelPublisher.ElectricalConnectorSetupRxID; }
        }

        public IDbElecConnConfigurationRxCtrl ElectricalConnectorRxSetupOperation
        {
            get { return ConnectorModelPublisher.ElectricalConnectorSetupRxOperation; }
        }

        #endregion

        #region Interface Setup

        public IModelID InterfaceRxID
        {
            // Third name for InterfaceSetupRxID. The operation below comes from the same
            // publisher.
            get { return ConnectorModelPublisher.InterfaceSetupRxID; }
        }

        public IDbInterfaceSetupCtrl InterfaceRxSetupOperation
        {
            get { return ConnectorModelPublisher.InterfaceSetupRxOperation; }
        }

        #endregion

        #region Optical Connector Setup

        public IModelID OpticalConnectorRxID
        {
            // The optical Rx setup ID and its control are forwarded as a pair.
            get { return ConnectorModelPublisher.OpticalConnectorSetupRxID; }
        }

        public IDbOpConnConfigurationRxCtrl OpticalConnectorRxSetupOperation
        {
            get { return ConnectorModelPublisher.OpticalConnectorSetupRxOperation; }
        }

        #endregion

        #region Optical Connector Tx Injection

        public IDbOpConnInjectionCtrl OpticalConnectorTxInjectionCtrl
        {
            // Goes through this class's own property rather than the publisher directly, so it
            // always equals OpticalConnectorInjectionOperation.
            get { return OpticalConnectorInjectionOperation; }
        }

        public IModelID OpticalConnectorTxInjectionID
        {
            // Likewise equal to OpticalConnectorInjectionID.
            get { return OpticalConnectorInjectionID; }
        }

        #endregion

        #region Optical Connector Tx Stats
        public IModelID OpticalConnectorTxStatisticID
        {
            // Alias of OpticalConnectorStatisticTxID.
            get { return OpticalConnectorStatisticTxID; }
        }
        #endregion

        #region Electrical Connector Tx Injection

        public IDbElecConnInjectionCtrl ElectricalConnectorTxInjectionCtrl
        {
            // The electrical Tx injection control and ID are read directly from the connector
            // publisher.
            get { return ConnectorModelPublisher.ElectricalConnectorInjectionTxCtrl; }
        }

        public IModelID ElectricalConnectorTxInjectionID
        {
            get { return ConnectorModelPublisher.ElectricalConnectorInjectionTxID; }
        }

        #endregion

        #region Electrical Connector Tx Stats
        public IModelID ElectricalConnectorTxStatisticID
        {
            // The electrical Tx statistic ID is forwarded from the connector publisher.
            get { return ConnectorModelPublisher.ElectricalConnectorStatisticTxID; }
        }
        #endregion

        #region IPatternProvider Pattern Rx Implementation

        /// <summary>
        /// Created in OnAppActivateForModelIDs only when an Rx pattern browser is set, and reset to
        /// null in OnAppDeactivateForModelIDs.
        /// </summary>
        public IModelID PatternStatisticRxID { get; private set; }

        #endregion

        #region IPatternRxSetupProvider SDT Rx Implementation

        /// <summary>
        /// Each ID in this group is set in the ID stage and each control in the processor stage,
        /// under the same Rx or Tx browser check. The deactivation stages reset all of them to
        /// null.
        /// </summary>
        public IModelID PatternSdtStatisticRxID { get; private set; }
        public IDbSdtThresholdInjectionCtrl PatternSdtThresholdInjection { get; private set; }
        public IModelID PatternSdtThresholdInjectionID { get; private set; }
        /// <summary>
        /// PatternInjectionID and PatternInjectionOperation are the Tx members of this group. They
        /// depend on PatternTxBrowser, not on the Rx browser.
        /// </summary>
        public IModelID PatternInjectionID { get; private set; }
        public IDbPatternInjectionCtrl PatternInjectionOperation { get; private set; }
        public IDbSdtConfigurationRxCtrl PatternSdtConfiguration { get; private set; }
        public IModelID PatternThresholdInjectionID { get; private set; }
        public IDbPatternThresholdInjectionCtrl PatternThresholdInjection { get; private set; }
        public IModelID PatternSdtConfigurationID { get; private set; }
        public IDbSdtInjectionRxCtrl PatternSdtInjection { get; private set; }
        public IModelID PatternSdtInjectionID { get; private set; }
        public IModelID PatternSdtThresholdStatisticID { get; private set; }
        public IModelID PatternThresholdStatisticID { get; private set; }

        #endregion

        #region IBitErrorProvider Implementation

        /// <summary>
        /// Unlike the pattern IDs above, the bit error members are forwarded from the pattern
        /// publisher on each read rather than stored here.
        /// </summary>
        public IModelID BitErrorInjectionID
        {
            get { return PatternModelPublisher.BitErrorInjectionID; }
        }

        public IDbBitErrorInjectionProcessor BitErrorInjectionOperation
        {
            get { return PatternModelPublisher.BitErrorInjectionOperation; }
        }

        #endregion
 
        #region ITelecomPassFailVerdictSettingsProvider Implementation

        /// <summary>
        /// Set in OnAppActivateForProcessors and cleared in OnAppDeactivateForProcessors.
        /// </summary>
        public ITestActivationCtrl TestActivationCtrl { get; private set; }
        public IDbTelecomPassFailVerdictSettingsProcessor TelecomPassFailVerdictSettings { get; private set; }
        /// <summary>
        /// Built from the telecom scenario manager in the ID stage. It stays null outside
        /// activation.
        /// </summary>
        public IModelID TelecomPassFailVerdictSettingsID { get; private set; }

        #endregion

        #region ITestTimerProvider Implementation

        /// <summary>
        /// Cleared in both OnAppDeactivateForModelIDs and OnAppDeactivateForProcessors.
        /// </summary>
        public Client.TestCaseHandler.IDbTestTimerCtrl TestTimer { get; private set; }
        public IModelID TestTimerID { get; private set; }

        #endregion

        #region ITelecomBodyModelProvider Implementation

        /// <summary>
        /// Taken from the shell container during processor activation and cleared during processor
        /// deactivation.
        /// </summary>
        public IClientRestoreDefaultProcessor RestoreDefaultOperation { get; private set; }
        /// <summary>
        /// Subclasses must supply these two IDs with both accessors. This class neither reads nor
        /// sets them.
        /// </summary>
        public abstract IModelID SonetSdhTestPreferencesID { get; set; }
        public abstract IModelID MsOhInjectionID { get; set; }

        #endregion

        #region ITelecomBodyModelProvider Implementation
        /// <summary>
        /// Public read, private write. It is assigned only in the constructor and is also copied
        /// into the connector and pattern publishers.
        /// </summary>
        public DirectionConfiguration DirectionConfiguration { get; private set; }
        #endregion

        #region ITestPortal Implementation

        /// <summary>
        /// Set together with TestPortalID in OnAppActivateForProcessors and cleared together with
        /// it in OnAppDeactivateForProcessors.
        /// </summary>
        public ICtrlTestPortalSetup TestPortalSetup { get; private set; }
        /// <summary>
        /// Not assigned in this class. Its protected setter leaves it to subclasses, separate from
        /// PatternThresholdInjection.
        /// </summary>
        public IDbPatternThresholdInjectionCtrl PatternThresholdInjection2 { get; protected set; }

        public IModelID TestPortalID { get; private set; }

        #endregion

        #region IBertSummaryModelProvider implementation

        /// <summary>
        /// An explicit implementation, visible only through IBertSummaryModelProvider. It reads the
        /// base's value at each call.
        /// </summary>
        IModelID IBertSummaryModelProvider.TestActivationID
        {
            get { return base.TestActivationID; }
        }

        /// <summary>
        /// Also explicit: it exposes the base's PowerUpAndRestoreStatisticsID only through the BERT
        /// summary interface.
        /// </summary>
        IModelID IBertSummaryModelProvider.PowerUpAndRestoreStatisticsID
        {
            get { return base.PowerUpAndRestoreStatisticsID; }
        }
        #endregion

        #region IDbTelecomPassFailVerdictSettingsDependenciesProvider implementation

        /// <summary>
        /// These explicit members supply the expert mode injection ID and control from the base.
        /// They are part of the dependency-provider interface this object implements when it is
        /// passed to ConnectModels.
        /// </summary>
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get { return base.ExpertModeInjectionID; }
        }

        /// <summary>
        /// Returns the base's expert mode injection control on each call, so the value follows the
        /// base's current state.
        /// </summary>
        Instrument.FrameworkTypes.BaseApplication.IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get { return base.ExpertModeInjection; }
        }

        #endregion

        #region IDbTestTimerDependencyProvider implementation

        /// <summary>
        /// A separate explicit implementation returns the same base TestActivationID for the test
        /// timer's dependency interface.
        /// </summary>
        IModelID IDbTestTimerDependencyProvider.TestActivationID
        {
            get { return base.TestActivationID; }
        }

        #endregion
    }
}
