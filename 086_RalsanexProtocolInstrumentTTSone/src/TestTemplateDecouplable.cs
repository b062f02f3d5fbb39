/*
 * Coordinates a test template that can run as one combined transmit/receive template or be split
 * ("decoupled") into separate Tx and Rx templates, and switches between these topologies at run
 * time. CreateTTHelper must run first: it builds the topology, timing, fault-monitoring and
 * optional persistent-settings helpers. Indexing, save/load, reporting and change handling then
 * all branch on the topology value held by the topology helper. Setup changes arrive through
 * NotifyTSElement, which propagates them to the owning sub-template, constrains the Rx half when
 * decoupled, reapplies the test to hardware through the engine and refreshes the allowed
 * topologies and directions. The TopologySelection setter creates, copies, activates and
 * deactivates sub-templates through the engine, and brackets that work between BeginChangingTest
 * and EndChangingTest. Derived classes supply instance creation, browsers, position updates and
 * the support and restart checks.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.TestAutomationElements;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFClockSync;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFConnector;
using Ralsanex.Protocol.Instrument.TFDsn;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFFaultMonitoring;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.Instrument.TFPattern;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdh;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{       
    /// <summary>
    ///  Base class for Test Template Decouplable
    /// </summary>
    public abstract class TestTemplateDecouplable
        : FrameworkTypes.BaseApplication.ActivatableCtrlBase, ITestTemplateDecouplable, ITestTemplateFwk, ITestTemplate,
          ICtrlTestTemplateSetup, IEngine, ITSElementChangeNotificationHandler, ISaveAndLoadElement, IReportElement,
          ITestCanvasUser, IDbTopologyCtrl, ITATopology, IClockSync, IFaultMonitoring, IDsnPdhPersistentSettings,
          ISonetSdhPersistentSettings, IBrowser
    {
        /// <summary>
        /// Built in the first constructor with empty global and in-test contexts and the template
        /// name as object name. The helpers created in CreateTTHelper get IDs with these same
        /// contexts and an empty object name.
        /// </summary>
        private readonly IDbObjectID m_id;

        /// <summary>
        /// Chooses which optional helpers CreateTTHelper builds and which capability rules apply in
        /// the DualRx, coupled and through checks.
        /// </summary>
        private readonly TestApplicationType m_testApplicationType;
        /// <summary>
        /// Owns the topology database object; TestTopology and DirectionToKeep both read through
        /// it, so nothing that reads the topology may run before CreateTTHelper assigns it.
        /// </summary>
        private TATopology m_taTopology;
        /// <summary>
        /// These helpers are created in CreateTTHelper, but their public getters return null while
        /// no instrument is set, and indexing only touches them when an instrument exists.
        /// </summary>
        private ITAExternalTimingRx m_taExternalTimingRx;
        private ITAExternalTimingTx m_taExternalTimingTx;
        private ITAFaultMonitoring m_taFaultMonitoring;
        /// <summary>
        /// Only created for the DsnPdhBert application type; stays null for the others, which is
        /// why every use is null-checked.
        /// </summary>
        private ITASignalAutoDetect m_signalAutoDetect;

        // DSN/PDH
        private ITADsnPdhPersistentSettings m_taDsnPdhPersistentSettings;

        // SONET/SDH
        private ITASonetSdhPersistentSettings m_taSonetSdhPersistentSettings;
        
        /// <summary>
        /// Looked up lazily by the TestReadyController property and cached after the first non-null
        /// result.
        /// </summary>
        private ITestReadyController m_testReadyController;
        /// <summary>
        /// Stored as ITestTemplateEngine; the constructor and the Engine setter cast any IEngine
        /// they receive, so an engine without that interface fails the cast.
        /// </summary>
        private ITestTemplateEngine m_engine;

        /// <summary>
        /// Along the transitions in the TopologySelection setter, m_testTemplateBoth is the live
        /// template outside the Decouple topology while Tx and Rx are null, and in Decouple the Tx
        /// and Rx templates are live and m_testTemplateBoth is null.
        /// </summary>
        private TTSonetSdhDsnPdhBertSuperCtrl m_testTemplateBoth;
        private TTSonetSdhDsnPdhBertSuperCtrl m_testTemplateTx;
        private TTSonetSdhDsnPdhBertSuperCtrl m_testTemplateRx;

        /// <summary>
        /// Receives the current topology and, for the combined SONET/SDH plus DS/PDH type, the
        /// direction carrying SONET/SDH; it is passed to the ready controller when a test change
        /// ends.
        /// </summary>
        private readonly DbTestTemplateDecouplableTestNotification m_notificationObject;

        /// <summary>
        /// While decoupled, maps each non-decoupled topology to the half (Tx, Rx or Both) whose
        /// content may be kept when recoupling. It is cleared whenever the topology is not
        /// Decouple.
        /// </summary>
        private readonly IDictionary<Topology, TransmissionDirection> m_allowedDirections;

        /// <summary>
        /// Implements the method to create the instance.
        /// </summary>
        /// <param name="engine">Engine instance to use for processing the Test Feature.</param>
        /// <returns>Test template instance.</returns>
        protected abstract TestTemplateDecouplable DoCreateInstance(IEngine engine);

        /// <summary>
        /// Implements the creation of the browsers
        /// </summary>
        protected abstract void DoCreateBrowsers();

        /// <summary>
        /// Implements the update of the trail and test application positions.
        /// </summary>
        protected abstract void DoUpdateTAPositions();

        /// <summary>
        /// Implements the evaluation of if the template is supported with the test objects
        /// </summary>
        /// <returns>A boolean.</returns>
        protected abstract bool DoIsTemplateSupported();

        /// <summary>
        /// Indicates if the test template must be restarted instead of deactivated and initialized to default
        /// for hardware changes
        /// </summary>
        /// <returns>True if the test must be restarted.</returns>
        protected abstract bool DoMustRestartIfPossible();

        /// <summary>
        /// Constructor for default behavior. No Tx, No Rx.
        /// </summary>
        /// <param name="testTemplateName">Name of the Template being created.</param>
        protected TestTemplateDecouplable(string testTemplateName)
        {
            // A null or empty name is reported through Guard.Throw before the ID is built.
            if (string.IsNullOrEmpty(testTemplateName))
            {
                Guard.Throw(new ArgumentException("Received an empty string as the testTemplateName"));
            }

            // The contexts start empty; UpdateGlobalContext later replaces the global context on
            // this same object.
            m_id = new DbObjectID(string.Empty, string.Empty, testTemplateName);
        }

        /// <summary>
        /// Constructor creating the test template with both Tx and Rx.
        /// </summary>
        /// <param name="testApplicationType">SONET/SDH application type.</param>
        /// <param name="testTemplateName">Name of the Template being created.</param>
        /// <param name="notificationObject">Object for notification event</param>
        /// <param name="engine">Engine instance</param>
        /// <param name="workContext">Work context.</param>
        protected TestTemplateDecouplable(TestApplicationType testApplicationType, string testTemplateName, IDbObject notificationObject,
                                          IEngine engine, IWorkContext workContext)
            : this(testTemplateName)
        {
            // Set work context
            ((ITestTemplateFwk)this).WorkContext = workContext;

            // Set members
            m_testApplicationType = testApplicationType;
            // The cast requires the notification object to be a
            // DbTestTemplateDecouplableTestNotification; any other IDbObject makes the constructor
            // fail here.
            m_notificationObject = (DbTestTemplateDecouplableTestNotification)notificationObject;
            m_engine = (ITestTemplateEngine)engine;
            m_allowedDirections = new Dictionary<Topology, TransmissionDirection>();
            // The template always starts coupled, with one Both-direction sub-template that
            // receives this instance as its owner and shares the work context set just above.
            m_testTemplateBoth = new TTSonetSdhDsnPdhBertSuperCtrl(m_testApplicationType, testTemplateName, notificationObject, this,
                                                                TransmissionDirection.Both, ((ITestTemplateFwk)this).WorkContext);
            // The sub-template is reset to defaults before the engine activates it, the same
            // init-then-activate order used by InitializeAndActivate.
            m_engine.InitToDefault(m_testTemplateBoth);
            m_engine.Activate(m_testTemplateBoth);
        }
        
        void ITestTemplateFwk.CreateTF() 
        {
        }

        void ITestTemplateFwk.CreateTFInterconnect() 
        {
        }

        void ITestTemplateFwk.CreateTTSubElementLoadSequence() 
        {
        }

        /// <summary>
        /// Indexes the topology helper unconditionally and the instrument-dependent helpers only
        /// when an instrument is present, matching the null-returning getters. All helper fields
        /// must already exist, so CreateTTHelper has to run first.
        /// </summary>
        void ITestTemplateFwk.AddTTObjectsToIndexer()
        {
            ((ITestApplication)m_taTopology).AddObjectsToIndexer();

            // Fault monitoring is indexed before its object observation starts;
            // RemoveTTObjectsFromIndexer undoes the two steps in reverse order.
            if (((ITestTemplateFwk)this).Instrument != null)
            {
                ((ITestApplication)m_taExternalTimingRx).AddObjectsToIndexer();
                ((ITestApplication)m_taExternalTimingTx).AddObjectsToIndexer();

                ((ITestApplication)m_taFaultMonitoring).AddObjectsToIndexer();
                ((TAFaultMonitoring)m_taFaultMonitoring).StartCppObjectObservation();

                if (m_signalAutoDetect != null)
                {
                    ((ITestApplication)m_signalAutoDetect).AddObjectsToIndexer();
                }
                if (m_taDsnPdhPersistentSettings != null)
                {
                    ((ITestApplication)m_taDsnPdhPersistentSettings).AddObjectsToIndexer();
                }
                if (m_taSonetSdhPersistentSettings != null)
                {
                    ((ITestApplication)m_taSonetSdhPersistentSettings).AddObjectsToIndexer();
                }
            }

            // Exposed through ObjectsIncludedInIndexer so callers can tell whether indexing is
            // currently in effect.
            m_objectsIncludedInIndexer = true;
        }

        /// <summary>
        /// Reverses AddTTObjectsToIndexer under the same instrument and null conditions, stopping
        /// fault-monitoring observation before removing its objects from the indexer.
        /// </summary>
        void ITestTemplateFwk.RemoveTTObjectsFromIndexer()
        {
            ((ITestApplication)m_taTopology).RemoveObjectsFromIndexer();

            if (((ITestTemplateFwk)this).Instrument != null)
            {
                ((ITestApplication)m_taExternalTimingRx).RemoveObjectsFromIndexer();
                ((ITestApplication)m_taExternalTimingTx).RemoveObjectsFromIndexer();

                ((TAFaultMonitoring)m_taFaultMonitoring).StopCppObjectObservation();
                ((ITestApplication)m_taFaultMonitoring).RemoveObjectsFromIndexer();

                if (m_signalAutoDetect != null)
                {
                    ((ITestApplication)m_signalAutoDetect).RemoveObjectsFromIndexer();
                }
                if (m_taDsnPdhPersistentSettings != null)
                {
                    ((ITestApplication)m_taDsnPdhPersistentSettings).RemoveObjectsFromIndexer();
                }
                if (m_taSonetSdhPersistentSettings != null)
                {
                    ((ITestApplication)m_taSonetSdhPersistentSettings).RemoveObjectsFromIndexer();
                }
            }

            m_objectsIncludedInIndexer = false;
        }

        /// <summary>
        /// Instance creation is left to the derived class through DoCreateInstance.
        /// </summary>
        ITestTemplateFwk ITestTemplateFwk.CreateInstance(IEngine engine)
        {
            return DoCreateInstance(engine);
        }

        /// <summary>
        /// Default values here only mean recomputing the available topologies, without sending an
        /// update notification.
        /// </summary>
        void ITestTemplateFwk.SetDefaultValues() 
        {
            UpdateTopologyAvailableList(false);
        }

        /// <summary>
        /// Only stored and returned through ISaveAndLoadElement.IsImmediateUpdate; nothing else in
        /// this class reads it.
        /// </summary>
        private bool m_isImmediateUpdate = true;

        void ITestTemplateFwk.InitializeHardwareConfig() 
        {
        }

        void ITestTemplateFwk.CreateBrowsers() 
        {
            DoCreateBrowsers();
        }

        /// <summary>
        /// Builds every helper the rest of the class dereferences. The topology helper receives the
        /// instrument's test setup only when an instrument is set, and otherwise null.
        /// </summary>
        void ITestTemplateFwk.CreateTTHelper() 
        {
            IWorkContext workContext = ((ITestTemplateFwk)this).WorkContext;
            m_taTopology = new TATopology(workContext, new DbObjectID(m_id.GlobalContext, m_id.InTestContext, string.Empty),
                                                 ((ITestTemplateFwk)this).Instrument != null ? ((ITestTemplateFwk)this).Instrument.GetTestSetup() : null);

            // Each helper gets a fresh ID with this template's contexts and an empty object name.
            IClockSyncFactory timingFactory = new ClockSyncFactory();
            m_taExternalTimingRx = timingFactory.CreateTAExternalTimingRx(workContext, new DbObjectID(m_id.GlobalContext, m_id.InTestContext, string.Empty));
            m_taExternalTimingTx = timingFactory.CreateTAExternalTimingTx(workContext, new DbObjectID(m_id.GlobalContext, m_id.InTestContext, string.Empty));

            IFaultMonitoringFactory faultMonitoringFactory = new FaultMonitoringFactory();
            m_taFaultMonitoring = faultMonitoringFactory.CreateTAFaultMonitoring(workContext, new DbObjectID(m_id.GlobalContext, m_id.InTestContext,
                                                                                       string.Empty));

            // Signal auto-detect is built only for DsnPdhBert, and unlike the other helpers it is
            // given m_id itself, name included.
            if (m_testApplicationType == TestApplicationType.DsnPdhBert)
            {
                ISignalAutoDetectFactory signalAutoDetectFactory = new SignalAutoDetectFactory(workContext);
                m_signalAutoDetect = signalAutoDetectFactory.CreateTASignalAutoDetect(m_id);
            }
            // Persistent settings follow the application type: DsnPdhBert gets DS/PDH settings
            // only, SonetSdhBert gets SONET/SDH settings only, and SonetSdhDsnPdhBert gets both,
            // with no auto-detect.
            if (IsDsnPdhPresent())
            {
                m_taDsnPdhPersistentSettings = new TADsnPdhPersistentSettings(workContext,
                                                                               new DbObjectID(m_id.GlobalContext, m_id.InTestContext, string.Empty));
            }
            if (IsSonetSdhPresent())
            {
                m_taSonetSdhPersistentSettings = new TASonetSdhPersistentSettings(workContext,
                                                                                   new DbObjectID(m_id.GlobalContext, m_id.InTestContext, string.Empty));
            }
        }

        void ITestTemplateFwk.DisposeTF()
        {
        }

        bool ITestTemplateFwk.IsTemplateSupported()
        {
            return DoIsTemplateSupported();
        }

        bool ITestTemplateFwk.MustRestartTestIfPossible()
        {
            return DoMustRestartIfPossible();
        }

        bool ITestTemplateFwk.UsesCentralizedErrorInjection
        {
            get { return true; }
        }
        
        /// <summary>
        /// Lets the sub-template that owns the caller propagate first. If the resulting setup no
        /// longer permits DualRx while DualRx is selected, it falls back to SinglePort. That
        /// fallback writes the topology helper directly, so it skips the setter's available-list
        /// check and its Begin/EndChangingTest bracket.
        /// </summary>
        void ITestTemplateFwk.PropagateChanges(ITestSetupElement referenceCaller)
        {
            // Call common propagate method
            ITestTemplateFwk testTemplateCaller = GetTestTemplateCaller(referenceCaller);
            testTemplateCaller.PropagateChanges(referenceCaller);

            // Evaluated after propagation so the check sees the new settings. Example: a
            // DsnPdhBert test in DualRx whose interface changes to one the capability catalog
            // rejects for DualRx returns to SinglePort with DualRx features disabled and hardware
            // reapplied.
            if (!IsDualRxAllowed() && TestTopology.Value == Topology.DualRx)
            {
                // Revert the topology to its default state
                m_taTopology.TopologyOperation.TopologySelection = Topology.SinglePort;

                // Enable new configuration
                EnableDualRxMode(false);
                RecalculateCanvasAndPropagate(m_testTemplateBoth);
            }
        }

        /// <summary>
        /// Copies another decouplable template into this one. The topology is made to match the
        /// source first, so the right sub-templates exist before their content is applied.
        /// </summary>
        void ITestTemplateFwk.ApplyTest(ITestTemplateFwk testTemplateToApply)
        {
            ITestTemplateDecouplable testTemplateDecouplable = (ITestTemplateDecouplable)testTemplateToApply;

            // Detects the special case where we go through the test template inside ourselves without changing the made choice in the Cut, then no background operation is done
            Topology topologyFrom = testTemplateDecouplable.TestTopology.Value;
            // Compared before anything changes; when the topologies already match, no
            // Begin/EndChangingTest bracket is opened.
            bool topologyChangedFlag = TestTopology.Value != topologyFrom;

            if (topologyChangedFlag)
            {
                BeginChangingTest();
            }

            // For a decoupled source, the setter switches this template to Decouple, creating the
            // Tx and Rx halves if needed, and each half then takes the source's matching half.
            if (testTemplateDecouplable.TestTopology.Value == Topology.Decouple)
            {
                // Restore the decoupled topology
                ((IDbTopologyCtrl)this).TopologySelection = topologyFrom;
                // Apply the test template base content to the test template needed for tx and rx
                ((ITestTemplateFwk)m_testTemplateTx).ApplyTest(testTemplateDecouplable.TestTemplateTx);
                ((ITestTemplateFwk)m_testTemplateRx).ApplyTest(testTemplateDecouplable.TestTemplateRx);
            }
            else
            {
                // Otherwise this template passes through SinglePort so that m_testTemplateBoth
                // exists, takes the source's combined content, and is then moved to the source
                // topology (DualRx or SingleThrough) if that differs.
                if (topologyChangedFlag)
                {
                    // Restore the direction to keep, if applicable
                    CopyDirection copyDirection = testTemplateDecouplable.DirectionToKeep.Value;
                    // Entries exist only while this template is decoupled, so the source's
                    // direction is restored only when leaving Decouple. Example: allowed entry Tx
                    // with source CopyRxToTx is not applied, but the same entry with CopyTxToRx
                    // is.
                    if (m_allowedDirections.ContainsKey(Topology.SinglePort))
                    {
                        bool applyDirection = false;
                        if (m_allowedDirections[Topology.SinglePort] == TransmissionDirection.Both)
                        {
                            applyDirection = true;
                        }
                        else if (copyDirection == CopyDirection.CopyTxToRx &&
                                 m_allowedDirections[Topology.SinglePort] == TransmissionDirection.Tx)
                        {
                            applyDirection = true;
                        }
                        else if (copyDirection == CopyDirection.CopyRxToTx &&
                                 m_allowedDirections[Topology.SinglePort] == TransmissionDirection.Rx)
                        {
                            applyDirection = true;
                        }
                        if (applyDirection)
                        {
                            ((IDbTopologyCtrl)this).DirectionSelection = copyDirection;
                        }
                    }

                    // Apply a non decoupled topology if there is a chance we are going from a decoupled
                    // topology to a non decoupled topology
                    ((IDbTopologyCtrl)this).TopologySelection = Topology.SinglePort;
                }

                // Apply the test
                ((ITestTemplateFwk)m_testTemplateBoth).ApplyTest(testTemplateDecouplable.TestTemplateBoth);

                // Restore the topology if required
                if (TestTopology.Value != topologyFrom)
                {
                    ((IDbTopologyCtrl)this).TopologySelection = testTemplateDecouplable.TestTopology.Value;
                }
            }

            // End of change
            if (topologyChangedFlag)
            {
                // EndChangingTest also refreshes the centralized default injection, which depends
                // on the topology now in force.
                EndChangingTest();
            }
        }

        /// <summary>
        /// Only m_id changes here; IDs built earlier from its contexts for the helpers are not
        /// touched by this method.
        /// </summary>
        void ITestTemplateFwk.UpdateGlobalContext(string newGlobalContext)
        {
            ((DbObjectID)m_id).GlobalContext = newGlobalContext;
        }

        /// <summary>
        /// The injection point follows the topology: SinglePort and DualRx use the combined
        /// template, Decouple uses the Tx half, and any other topology (such as SingleThrough) gets
        /// the invalid object ID.
        /// </summary>
        IDbObjectID ITestTemplateFwk.GetDefaultInjectionID()
        {
            if (TestTopology.Value == Topology.SinglePort
                || TestTopology.Value == Topology.DualRx)
            {
                return ((ITestTemplateFwk)m_testTemplateBoth).GetDefaultInjectionID();
            }
            else if (TestTopology.Value == Topology.Decouple)
            {
                return ((ITestTemplateFwk)m_testTemplateTx).GetDefaultInjectionID();
            }
            return DbObjectID.InvalidObjectId;
        }

        IDbObject ITestTemplateFwk.NotificationObject
        {
            get { return m_notificationObject; }
        }

        void ITestTemplateFwk.RegisterForStartStopNotification()
        {
            m_taTopology.RegisterForStartStopNotification();
        }

        void ITestTemplateFwk.UnregisterForStartStopNotification()
        {
            m_taTopology.UnregisterForStartStopNotification();
        }

        /// <summary>
        /// Always reports no construction service, and the setter discards whatever it is given.
        /// </summary>
        ITestConstructionService ITestTemplateFwk.TestConstructionService
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        IEngine ITestTemplateFwk.Engine
        {
            get { return m_engine; }
            set
            {
                m_engine = (ITestTemplateEngine)value;
            }
        }

        /// <summary>
        /// Set by the constructor before any helper is created; every helper built later uses this
        /// context.
        /// </summary>
        IWorkContext ITestTemplateFwk.WorkContext
        {
            get;
            set;
        }

        /// <summary>
        /// A null instrument makes indexing skip the instrument-dependent helpers, makes their
        /// getters return null, and turns Begin/EndChangingTest into no-ops.
        /// </summary>
        IComProtocolInstrument ITestTemplateFwk.Instrument
        {
            get;
            set;
        }

        /// <summary>
        /// Deactivation stops the combined template if it exists; otherwise it partially decouples
        /// the Tx and Rx halves before deactivating each. Activation only sets the base flag, since
        /// sub-templates are activated by the constructor and topology changes.
        /// </summary>
        bool ITestTemplateFwk.IsActivated
        {
            get { return base.IsActivated; }
            set
            {
                if (value == false)
                {
                    if (m_testTemplateBoth != null)
                    {
                        m_engine.Deactivate(m_testTemplateBoth);
                    }
                    else if(m_testTemplateTx != null || m_testTemplateRx != null)
                    {
                        m_engine.PartialDecoupling(m_testTemplateTx, m_testTemplateRx);

                        m_engine.Deactivate(m_testTemplateTx);
                        m_engine.Deactivate(m_testTemplateRx);
                    }
                }

                base.IsActivated = value;
            }
        }
        
        bool ITestTemplateFwk.HasTestFeatureList
        {
            // Base test Application does not have any test features
            get { return false; }
        }

        /// <summary>
        /// Set true by AddTTObjectsToIndexer and false by RemoveTTObjectsFromIndexer.
        /// </summary>
        private bool m_objectsIncludedInIndexer;

        bool ITestTemplateFwk.ObjectsIncludedInIndexer
        {
            get { return m_objectsIncludedInIndexer; }
        }

        // Template -------------------------------------         
        IDbObjectID ICtrlTestTemplateSetup.ID
        {
            get { return m_id; }
        }

        /// <summary>
        /// Forwards to the typed variant with ICtrlTestTemplateSetup as the type.
        /// </summary>
        ICtrlTestTemplateSetup ICtrlTestTemplateSetup.GetCandidateTest()
        {
            return ((ICtrlTestTemplateSetup)this).GetCandidateTestTyped<ICtrlTestTemplateSetup>();
        }

        /// <summary>
        /// Asks the engine for the candidate test and wraps it in a proxy built from the work
        /// context's proxy factory. The proxy uses the listed interceptor types in array order,
        /// complete-coverage hooks and an empty additional-type array.
        /// </summary>
        T ICtrlTestTemplateSetup.GetCandidateTestTyped<T>()
        {
            IProxyFactory proxyFactory = ((ITestTemplateFwk)this).WorkContext.Services.GetService<IProxyFactory>();

            return proxyFactory.CreateInterfaceProxyWithTarget<T>(((ICtrlTestTemplateSetup)m_engine).GetCandidateTestTyped<T>(),
                                                                  new[]
                                                                      {
                                                                          InterceptorType.Validator,
                                                                          default(InterceptorType),
                                                                          InterceptorType.InstrumentStateValidator,
                                                                          InterceptorType.NotifBundle
                                                                      },
                                                                  ProxyGenerationHookType.CompleteCoverage, new Type[0]);
        }

        /// <summary>
        /// Candidate apply and cancel are forwarded unchanged to the engine.
        /// </summary>
        void ICtrlTestTemplateSetup.ApplyCandidateTest(ICtrlTestTemplateSetup testTemplateToApply)
        {
            ((ICtrlTestTemplateSetup)m_engine).ApplyCandidateTest(testTemplateToApply);
        }

        void ICtrlTestTemplateSetup.CancelCandidateTest(ICtrlTestTemplateSetup testTemplateToCancel)
        {
            ((ICtrlTestTemplateSetup)m_engine).CancelCandidateTest(testTemplateToCancel);
        }

        IList<ISaveAndLoadElement> ITestTemplate.TTLoadSequence
        {
            get { return null; }
        }

        #region ITestCanvasUser Members

        void ITestCanvasUser.PrepareTestCanvas(IWorkContext workContext)
        {
        }

        void ITestCanvasUser.EnableTestCanvasElements(IWorkContext workContext)
        {
        }

        void ITestCanvasUser.CleanTestCanvas()
        {
        }

        ITestCanvasEngine ITestCanvasUser.TestCanvasEngine
        {
            get { return null; }
        }

        #endregion

        #region ISaveAndLoadElement members

        /// <summary>
        /// Collects the topology helper's entries first, then those of the live sub-templates (the
        /// combined one, or Tx followed by Rx). Dictionary.Add throws if two sources return the
        /// same ID.
        /// </summary>
        IDictionary<IDbObjectID, IDbObjectTextFormatter> ISaveAndLoadElement.GetDbObjectIdAndFormatter()
        {
            IDictionary<IDbObjectID, IDbObjectTextFormatter> toReturn = new Dictionary<IDbObjectID, IDbObjectTextFormatter>();

            foreach (KeyValuePair<IDbObjectID, IDbObjectTextFormatter> iter in ((ISaveAndLoadElement)m_taTopology).GetDbObjectIdAndFormatter())
            {
                toReturn.Add(iter);
            }

            if (TestTopology.Value != Topology.Decouple)
            {
                foreach (KeyValuePair<IDbObjectID, IDbObjectTextFormatter> iter in ((ISaveAndLoadElement)m_testTemplateBoth).GetDbObjectIdAndFormatter())
                {
                    toReturn.Add(iter);
                }
            }
            else
            {
                foreach (KeyValuePair<IDbObjectID, IDbObjectTextFormatter> iter in ((ISaveAndLoadElement)m_testTemplateTx).GetDbObjectIdAndFormatter())
                {
                    toReturn.Add(iter);
                }
                foreach (KeyValuePair<IDbObjectID, IDbObjectTextFormatter> iter in ((ISaveAndLoadElement)m_testTemplateRx).GetDbObjectIdAndFormatter())
                {
                    toReturn.Add(iter);
                }
            }
            return toReturn;
        }

        /// <summary>
        /// The sub-element list is shared with reporting through GetSubElements, so both follow the
        /// same topology-dependent order.
        /// </summary>
        IList<ISaveAndLoadElement> ISaveAndLoadElement.GetSubElement()
        {
            return GetSubElements<ISaveAndLoadElement>();
        }

        /// <summary>
        /// The map must contain the topology object under the topology helper's ID, or the
        /// dictionary indexer throws. Direction is applied before topology because the
        /// Decouple-to-SinglePort path reads DirectionToKeep to choose which half survives.
        /// </summary>
        void ISaveAndLoadElement.UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
        {
            DbTopology testTopology = (DbTopology)mapOfValueToApply[m_taTopology.AttributedTopology.Attributes.ID];
            ((IDbTopologyCtrl)this).DirectionSelection = testTopology.DirectionSelection.Value;
            ((IDbTopologyCtrl)this).TopologySelection = testTopology.Topology.Value;
        }

        /// <summary>
        /// Plain get and set over m_isImmediateUpdate with no further effect.
        /// </summary>
        bool ISaveAndLoadElement.IsImmediateUpdate
        {
            get { return m_isImmediateUpdate; }
            set { m_isImmediateUpdate = value; }
        }

        public void StoreCommonData(IWhiteboardService storageService)
        {
        }

        public void RetrieveCommonData(IWhiteboardService retrievalService)
        {
        }

        #endregion

        #region IReportElement members

        /// <summary>
        /// The topology ID always comes first, followed by the report IDs of the live
        /// sub-templates: the combined one, or Tx then Rx when decoupled.
        /// </summary>
        IList<IDbObjectID> IReportElement.GetReportDbObjectIds()
        {
            List<IDbObjectID> toReturn = new List<IDbObjectID>
                                             {
                                                 m_taTopology.AttributedTopology.Attributes.ID
                                             };

            if (TestTopology.Value != Topology.Decouple)
            {
                foreach (IDbObjectID iter in ((IReportElement)m_testTemplateBoth).GetReportDbObjectIds())
                {
                    toReturn.Add(iter);
                }
            }
            else
            {
                foreach (IDbObjectID iter in ((IReportElement)m_testTemplateTx).GetReportDbObjectIds())
                {
                    toReturn.Add(iter);
                }
                foreach (IDbObjectID iter in ((IReportElement)m_testTemplateRx).GetReportDbObjectIds())
                {
                    toReturn.Add(iter);
                }
            }

            return toReturn;
        }

        IList<IReportElement> IReportElement.GetReportSubElement()
        {
            return GetSubElements<IReportElement>();
        }

        #endregion

        #region ITSElementChangeNotificationHandler members

        /// <summary>
        /// Runs on each setup-element change: propagate, constrain Rx when Tx changed while
        /// decoupled, reapply hardware, then refresh the notification object, allowed directions,
        /// available topologies (with updates sent) and test application positions.
        /// </summary>
        void ITSElementChangeNotificationHandler.NotifyTSElement(ITestSetupElement referenceCaller)
        {
            // Call common propagate method
            ((ITestTemplateFwk)this).PropagateChanges(referenceCaller);

            // Only a change owned by the Tx half narrows the Rx choices; a change from the Rx half
            // leaves Tx unconstrained.
            if (TestTopology.Value == Topology.Decouple
                && GetTestTemplateCaller(referenceCaller) == m_testTemplateTx)
            {
                // While set, any nested call into this handler that the evaluation triggers skips
                // the hardware step; the outer call clears it and performs one hardware update
                // afterwards.
                m_evaluatePossibilitiesInProgress = true;
                EvaluateSonetSdhDsnPdhAvailabilities();
                m_evaluatePossibilitiesInProgress = false;
            }

            if (!m_evaluatePossibilitiesInProgress)
            {
                // Do an apply test to the hardware if there is no more pattern concurrency
                if (TestTopology.Value != Topology.Decouple)
                {
                    ((IEngine)m_engine).ApplyTestToHardware(m_testTemplateBoth);
                }
                else
                {
                    // Hardware must be fully reconfigured
                    m_engine.PartialDecoupling(m_testTemplateTx, m_testTemplateRx);
                    // In Decouple, both halves are fully removed and re-added between
                    // PartialDecoupling and PartialCoupling instead of being reapplied in place.
                    m_engine.RemoveTestFromHardware(m_testTemplateTx);
                    m_engine.RemoveTestFromHardware(m_testTemplateRx);
                    m_engine.AddTestToHardware(m_testTemplateTx);
                    m_engine.AddTestToHardware(m_testTemplateRx);
                    m_engine.PartialCoupling(m_testTemplateTx, m_testTemplateRx);
                }
            }

            // These refreshes run even when the hardware step was skipped.
            UpdateNotificationObject();
            UpdateAllowedDirections(false);
            UpdateTopologyAvailableList(true);

            // The Position of the TA's are Updated Here.
            DoUpdateTAPositions();
        }

        #endregion

        #region IDbTopologyCtrl members

        /// <summary>
        /// Write-only; the value goes straight to the topology operation with no validation here.
        /// </summary>
        CopyDirection IDbTopologyCtrl.DirectionSelection { set { m_taTopology.TopologyOperation.DirectionSelection = value; } }

        /// <summary>
        /// Validates the requested topology, then performs the transition that creates or removes
        /// sub-templates, and finally refreshes the notification object, allowed directions and
        /// browsers and signals the instrument.
        /// </summary>
        Topology IDbTopologyCtrl.TopologySelection
        {
            set
            {
                // Selecting the current topology is a no-op, with no bracket and no refresh.
                if (TestTopology.Value == value)
                {
                    return;
                }

                // A value outside the topology's available list is reported as a non-fatal
                // out-of-range error through Guard.Throw.
                if (!TestTopology.AvailableList.Contains(value))
                {
                    Guard.Throw(new NonFatalArgumentOutOfRangeException("Value Not Present in the available list : " + value));
                }

                BeginChangingTest();

                // Two non-SinglePort topologies are bridged through SinglePort by two nested
                // calls, each opening and closing its own bracket. Example: Decouple to DualRx
                // first merges the halves into a combined template, then enables DualRx on it.
                if (TestTopology.Value != Topology.SinglePort && value != Topology.SinglePort)
                {
                    // Use generic topology change (decoup<=>through, etc.)
                    ((IDbTopologyCtrl)this).TopologySelection = Topology.SinglePort;
                    ((IDbTopologyCtrl)this).TopologySelection = value;
                    m_taTopology.TopologyOperation.TopologySelection = value;
                }
                else if (TestTopology.Value == Topology.SinglePort && value == Topology.DualRx)
                {
                    // Enable new configuration
                    EnableDualRxMode(true);
                    // DualRx features are switched on, the canvas is recomputed, and hardware is
                    // reapplied before the topology value itself changes.
                    RecalculateCanvasAndPropagate(m_testTemplateBoth);

                    // Update topology
                    m_taTopology.TopologyOperation.TopologySelection = value;
                }
                else if (TestTopology.Value == Topology.DualRx && value == Topology.SinglePort)
                {
                    // Disable complex configuration
                    EnableDualRxMode(false);
                    RecalculateCanvasAndPropagate(m_testTemplateBoth);

                    // Update topology
                    m_taTopology.TopologyOperation.TopologySelection = value;
                }
                else if (TestTopology.Value == Topology.SinglePort && value == Topology.Decouple)
                {
                    // Update topology
                    m_taTopology.TopologyOperation.TopologySelection = value;

                    // The topology is set to Decouple first, so later steps such as the
                    // availability evaluation already see Decouple. Both new halves are filled
                    // from the combined template before it is deactivated and dropped.
                    m_testTemplateTx = new TTSonetSdhDsnPdhBertSuperCtrl(m_testApplicationType, m_id.ObjectName,
                                                                      m_notificationObject, this, TransmissionDirection.Tx, ((ITestTemplateFwk)this).WorkContext);
                    m_testTemplateRx = new TTSonetSdhDsnPdhBertSuperCtrl(m_testApplicationType, m_id.ObjectName,
                                                                      m_notificationObject, this, TransmissionDirection.Rx, ((ITestTemplateFwk)this).WorkContext);

                    // Apply the existing test template on the new Rx and Tx test templates
                    // This must be done before applying the test
                    InitializeAndActivate(m_testTemplateBoth, m_testTemplateTx);
                    InitializeAndActivate(m_testTemplateBoth, m_testTemplateRx);

                    m_engine.Deactivate(m_testTemplateBoth);

                    // From here m_testTemplateBoth is null, so any code that reads it must first
                    // check that the topology is not Decouple.
                    m_testTemplateBoth = null;

                    m_engine.AddTAObjectsToIndexer(m_testTemplateTx);
                    m_engine.AddTAObjectsToIndexer(m_testTemplateRx);

                    // This must be done after applying the test
                    EvaluateSonetSdhDsnPdhAvailabilities();

                    // The halves are decoupled and then recoupled after indexing and evaluation,
                    // the same bracket NotifyTSElement uses when it rebuilds hardware.
                    m_engine.PartialDecoupling(m_testTemplateTx, m_testTemplateRx);
                    m_engine.PartialCoupling(m_testTemplateTx, m_testTemplateRx);
                }
                else if (TestTopology.Value == Topology.Decouple && value == Topology.SinglePort)
                {
                    // Filter the direction to keep to avoid propagation
                    TTSonetSdhDsnPdhBertSuperCtrl testTemplateToKeep;
                    // CopyTxToRx keeps the Tx half and drops Rx; any other direction value keeps
                    // Rx and drops Tx.
                    if (DirectionToKeep.Value != CopyDirection.CopyTxToRx)
                    {
                        testTemplateToKeep = m_testTemplateRx;
                    }
                    else
                    {
                        testTemplateToKeep = m_testTemplateTx;
                    }
                    ITestTemplateFwk testTemplateToRemove;
                    if (DirectionToKeep.Value != CopyDirection.CopyTxToRx)
                    {
                        testTemplateToRemove = m_testTemplateTx;
                    }
                    else
                    {
                        testTemplateToRemove = m_testTemplateRx;
                    }

                    // The dropped half is deactivated, the topology becomes SinglePort, and a new
                    // combined template is filled from the kept half before that half is
                    // deactivated too. Only then are both half references cleared.
                    m_engine.PartialDecoupling(m_testTemplateTx, m_testTemplateRx);
                    m_engine.Deactivate(testTemplateToRemove);

                    // Update topology
                    m_taTopology.TopologyOperation.TopologySelection = value;

                    m_testTemplateBoth = new TTSonetSdhDsnPdhBertSuperCtrl(m_testApplicationType, m_id.ObjectName,
                                                                        m_notificationObject, this, TransmissionDirection.Both, ((ITestTemplateFwk)this).WorkContext);

                    InitializeAndActivate(testTemplateToKeep, m_testTemplateBoth);

                    m_engine.Deactivate(testTemplateToKeep);

                    m_testTemplateTx = null;
                    m_testTemplateRx = null;

                    m_engine.AddTAObjectsToIndexer(m_testTemplateBoth);
                }
                else
                {
                    // Update topology
                    m_taTopology.TopologyOperation.TopologySelection = value;
                }

                // Outside Decouple this clears the allowed-direction map; inside Decouple it
                // rebuilds the map from the Tx and then the Rx half.
                UpdateNotificationObject();
                UpdateAllowedDirections(true);

                // Create Browser. The template instance will create it itself during creation of TTSonetSdhDsnPdhBertSuperCtrl
                DoCreateBrowsers();

                // Inform instrument of the change
                if (((ITestTemplateFwk)this).Instrument != null)
                {
                    ((ITestTemplateFwk)this).Instrument.GetTestSetup().EndTestChanges();
                }

                // Closes the bracket opened above and updates the default injection for the new
                // topology.
                EndChangingTest();
            }
        }

        /// <summary>
        /// Reports the topology helper's own topology ID.
        /// </summary>
        IDbObjectID ITATopology.TopologyID
        {
            get { return ((ITATopology)m_taTopology).TopologyID; }
        }

        #endregion

        #region IClockSync members

        /// <summary>
        /// Hidden while no instrument is set, even though CreateTTHelper always creates this
        /// helper.
        /// </summary>
        ITAExternalTimingRx IClockSync.TAExternalTimingRx
        {
            get
            {
                if (((ITestTemplateFwk)this).Instrument == null)
                {
                    return null;
                }

                return m_taExternalTimingRx;
            }
        }

        ITAExternalTimingTx IClockSync.TAExternalTimingTx
        {
            get
            {
                if (((ITestTemplateFwk)this).Instrument == null)
                {
                    return null;
                }

                return m_taExternalTimingTx;
            }
        }

        #endregion

        #region IFaultMonitoring members

        ITAFaultMonitoring IFaultMonitoring.TAFaultMonitoring
        {
            get
            {
                if (((ITestTemplateFwk)this).Instrument == null)
                {
                    return null;
                }

                return m_taFaultMonitoring;
            }
        }

        #endregion

        #region IDsnPdhPersistentSettings members

        ITADsnPdhPersistentSettings IDsnPdhPersistentSettings.TADsnPdhPersistentSettings
        {
            get
            {
                if (((ITestTemplateFwk)this).Instrument == null)
                {
                    return null;
                }

                return m_taDsnPdhPersistentSettings;
            }
        }

        #endregion

        #region ISonetSdhPersistentSettings members

        ITASonetSdhPersistentSettings ISonetSdhPersistentSettings.TASonetSdhPersistentSettings
        {
            get
            {
                if (((ITestTemplateFwk)this).Instrument == null)
                {
                    return null;
                }

                return m_taSonetSdhPersistentSettings;
            }
        }

        #endregion

        #region ITestTemplateDecouplable members

        /// <summary>
        /// Null while decoupled; the Tx and Rx properties below are null while coupled.
        /// </summary>
        TTSonetSdhDsnPdhBertSuperCtrl ITestTemplateDecouplable.TestTemplateBoth
        {
            get { return m_testTemplateBoth; }
        }

        TTSonetSdhDsnPdhBertSuperCtrl ITestTemplateDecouplable.TestTemplateTx
        {
            get { return m_testTemplateTx; }
        }

        TTSonetSdhDsnPdhBertSuperCtrl ITestTemplateDecouplable.TestTemplateRx
        {
            get { return m_testTemplateRx; }
        }

        /// <summary>
        /// Both properties read the topology database object owned by the topology helper, so they
        /// work only after CreateTTHelper.
        /// </summary>
        DbDataValidList<Topology> ITestTemplateDecouplable.TestTopology
        {
            get { return ((DbTopology)m_taTopology.AttributedTopology.Object).Topology; }
        }

        DbData<CopyDirection> ITestTemplateDecouplable.DirectionToKeep
        {
            get { return ((DbTopology)m_taTopology.AttributedTopology.Object).DirectionSelection; }
        }

        ITASignalAutoDetect ITestTemplateDecouplable.SignalAutoDetect
        {
            get
            {
                if (((ITestTemplateFwk)this).Instrument == null)
                {
                    return null;
                }

                return m_signalAutoDetect;
            }
        }

        #endregion

        /// <summary>
        /// Shorthands for the explicit interface properties, used throughout the private logic.
        /// </summary>
        private DbDataValidList<Topology> TestTopology
        {
            get { return ((ITestTemplateDecouplable)this).TestTopology; }
        }

        private DbData<CopyDirection> DirectionToKeep
        {
            get { return ((ITestTemplateDecouplable)this).DirectionToKeep; }
        }

        /// <summary>
        /// Lists the topologies the current sub-templates allow, in the order SinglePort, Decouple,
        /// SingleThrough, DualRx. Decouple is always present. Example: SonetSdhBert with an
        /// interface that the catalog rejects for SONET/SDH offers only Decouple.
        /// </summary>
        private void UpdateTopologyAvailableList(bool sendUpdate)
        {
            IList<Topology> availableList = new List<Topology>();

            if (CoupleSupported())
            {
                availableList.Add(Topology.SinglePort);
            }

            if (DecoupleSupported())
            {
                availableList.Add(Topology.Decouple);
            }

            if (ThroughSupported())
            {
                availableList.Add(Topology.SingleThrough);
            }

            if (IsDualRxAllowed())
            {
                availableList.Add(Topology.DualRx);
            }

            ((DbTopologyCtrl)m_taTopology.TopologyOperation).UpdateAvailableList(availableList, sendUpdate);
        }

        /// <summary>
        /// Needs the combined template and its connector, DS/PDH and pattern features to be
        /// non-null, which holds only in coupled topologies where those features exist.
        /// </summary>
        private void EnableDualRxMode(bool isEnable)
        {
            m_testTemplateBoth.Connector.DualRxTestAppEnable(isEnable);
            m_testTemplateBoth.DsnPdh.DualRxTestAppEnable(isEnable);
            m_testTemplateBoth.Pattern.DualRxTestAppEnable(isEnable);
        }

        /// <summary>
        /// Raised only around the evaluation in NotifyTSElement; the evaluation run during the
        /// switch to Decouple leaves it unset.
        /// </summary>
        private bool m_evaluatePossibilitiesInProgress = false;

        /// <summary>
        /// Narrows the Rx half's choices to what the Tx half currently uses. It requires both
        /// halves to exist, and each block runs only when the features it touches are present on
        /// both sides.
        /// </summary>
        private void EvaluateSonetSdhDsnPdhAvailabilities()
        {
            bool propagateFlag = false;

            // Revalidate the Dual Rx configuration if possible
            if (m_testTemplateTx.Interface != null && m_testTemplateRx.Interface != null)
            {
                // The Rx interface choice is constrained by the interface currently selected on
                // Tx.
                InterfaceType txInterface = ((DbInterfaceSetupCtrl)m_testTemplateTx.Interface.Setup).InterfaceSelection;
                m_testTemplateRx.Interface.DisableNotAllowedInterfaces(txInterface);
                propagateFlag = true;
            }

            if (m_testTemplateTx.SonetSdh != null && m_testTemplateRx.SonetSdh != null)
            {
                // A SONET rate on Tx disables SDH rates on Rx, and an SDH rate disables SONET
                // rates.
                RateType rateTx = ((DbSonetSdhSetupCtrl)m_testTemplateTx.SonetSdh.Setup).Rate;
                m_testTemplateRx.SonetSdh.SdhRateDisable = SonetSdhUtil.IsSonet(rateTx);
                m_testTemplateRx.SonetSdh.SonetRateDisable = SonetSdhUtil.IsSdh(rateTx);
                if (m_testTemplateRx.InterfaceDsnPdhInterconnect != null)
                {
                    // DS/PDH rates on Rx are disabled exactly when the Tx SONET/SDH rate is None.
                    m_testTemplateRx.InterfaceDsnPdhInterconnect.DsnPdhRateDisable = (rateTx == RateType.None);
                }
                if (m_testTemplateRx.SonetSdhPatternInterconnect != null)
                {
                    SonetSdhMapping mappingTx = ((DbSonetSdhSetupCtrl)m_testTemplateTx.SonetSdh.Setup).Mapping;
                    m_testTemplateRx.SonetSdhPatternInterconnect.DisableAllButThis(mappingTx);
                }
                propagateFlag = true;
            }

            // The Rx DS/PDH pattern interconnect keeps only the Tx DS/PDH mapping enabled.
            if (m_testTemplateTx.DsnPdh != null &&  m_testTemplateRx.DsnPdhPatternInterconnect != null)
            {
                DsnPdhMapping mappingTx = ((DbDsnPdhSetupCtrl)m_testTemplateTx.DsnPdh.Setup).Mapping;
                m_testTemplateRx.DsnPdhPatternInterconnect.DisableAllButThis(mappingTx);
                propagateFlag = true;
            }

            // Force a propagation of changes
            if (propagateFlag)
            {
                ((ITestCanvasUser)m_testTemplateRx).EnableTestCanvasElements(((ITestTemplateFwk)this).WorkContext);
                ((ITestTemplateFwk)m_testTemplateRx).PropagateChanges(null);
            }
        }

        /// <summary>
        /// The order is fixed: refresh the canvas, propagate with no caller, then push the test to
        /// hardware through the engine.
        /// </summary>
        private void RecalculateCanvasAndPropagate(ITestTemplateFwk testTemplate)
        {
            ((ITestCanvasUser)testTemplate).EnableTestCanvasElements(((ITestTemplateFwk)this).WorkContext);
            testTemplate.PropagateChanges(null);
            ((IEngine)m_engine).ApplyTestToHardware(testTemplate);
        }

        /// <summary>
        /// In Decouple, coupling is offered if either half allows it; otherwise the combined
        /// template decides.
        /// </summary>
        private bool CoupleSupported()
        {
            if (TestTopology.Value != Topology.Decouple)
            {
                return IsCoupledAllowedFor(m_testTemplateBoth);
            }
            else
            {
                return (IsCoupledAllowedFor(m_testTemplateTx) || IsCoupledAllowedFor(m_testTemplateRx));
            }
        }

        private static bool DecoupleSupported()
        {
            // Can always decouple (independant Tx and Rx) test templates
            return true;
        }

        /// <summary>
        /// Same rule as coupling: either half suffices when decoupled.
        /// </summary>
        private bool ThroughSupported()
        {
            if (TestTopology.Value != Topology.Decouple)
            {
                return IsThroughAllowedFor(m_testTemplateBoth);
            }
            else
            {
                return (IsThroughAllowedFor(m_testTemplateTx) || IsThroughAllowedFor(m_testTemplateRx));
            }
        }

        /// <summary>
        /// Either decoupled half allowing DualRx is enough to offer it in the available list.
        /// </summary>
        private bool IsDualRxAllowed()
        {
            if (TestTopology.Value != Topology.Decouple)
            {
                return IsDualRxAllowedFor(m_testTemplateBoth);
            }
            else
            {
                return (IsDualRxAllowedFor(m_testTemplateTx) || IsDualRxAllowedFor(m_testTemplateRx));
            }
        }

        /// <summary>
        /// Always records the topology. For SonetSdhDsnPdhBert it also records the SONET/SDH
        /// direction: Tx when only Tx's interface allows SONET/SDH, Rx when only Rx's does, and
        /// Both when both or neither do, or when coupled.
        /// </summary>
        private void UpdateNotificationObject()
        {
            m_notificationObject.Topology = TestTopology.Value;

            if (m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert)
            {
                TransmissionDirection direction = TransmissionDirection.Both;
                if (TestTopology.Value == Topology.Decouple)
                {
                    bool presentInTx = IsSonetSdhPresent(m_testTemplateTx);
                    bool presentInRx = IsSonetSdhPresent(m_testTemplateRx);
                    if (presentInTx && !presentInRx)
                    {
                        direction = TransmissionDirection.Tx;
                    }
                    else if (!presentInTx && presentInRx)
                    {
                        direction = TransmissionDirection.Rx;
                    }
                }

                ((DbSonetSdhDsnPdhTestNotification)m_notificationObject).SonetSdhPresentInDirection = direction;
            }
        }

        /// <summary>
        /// Tx is processed before Rx, so the Rx pass can merge with the Tx result. Example: both
        /// halves allow SinglePort, so Tx adds a Tx entry and selects CopyTxToRx, then Rx turns it
        /// into Both.
        /// </summary>
        private void UpdateAllowedDirections(bool sendUpdate)
        {
            UpdateAllowedDirections(m_testTemplateTx);
            UpdateAllowedDirections(m_testTemplateRx);

            ((DbTopologyCtrl)m_taTopology.TopologyOperation).UpdateAllowedDirections(m_allowedDirections, sendUpdate);
        }

        /// <summary>
        /// While decoupled, updates SinglePort, SingleThrough and DualRx for this half. A null half
        /// or a non-decoupled topology clears the whole map.
        /// </summary>
        private void UpdateAllowedDirections(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            if (testTemplate != null && TestTopology.Value == Topology.Decouple)
            {
                UpdateAllowedDirections(testTemplate, Topology.SinglePort, IsCoupledAllowedFor(testTemplate));
                UpdateAllowedDirections(testTemplate, Topology.SingleThrough, IsThroughAllowedFor(testTemplate));
                UpdateAllowedDirections(testTemplate, Topology.DualRx, IsDualRxAllowedFor(testTemplate));
            }
            else
            {
                m_allowedDirections.Clear();
            }
        }

        /// <summary>
        /// Merges one half's permission for one target topology into m_allowedDirections, and
        /// adjusts the copy direction when the entry is created or loses a half.
        /// </summary>
        private void UpdateAllowedDirections(TTSonetSdhDsnPdhBertSuperCtrl testTemplate, Topology topologyTo, bool directionAllowed)
        {
            // This function will select the adequate direction to which to use the cloned content
            // when decoupling, if there is any choice to make.
            if (TestTopology.Value == Topology.Decouple && topologyTo != Topology.Decouple && testTemplate != m_testTemplateBoth)
            {
                bool isTxRequest = (testTemplate == m_testTemplateTx);
                bool isRxRequest = (testTemplate == m_testTemplateRx);

                // A half that allows the topology either joins an existing entry from the other
                // half (becoming Both) or creates the entry with its own direction and matching
                // copy direction.
                if (directionAllowed)
                {
                    if (m_allowedDirections.ContainsKey(topologyTo))
                    {
                        // Only an entry held by the opposite half is upgraded to Both; an entry
                        // already covering this half is left as it is.
                        if ((isTxRequest && m_allowedDirections[topologyTo] == TransmissionDirection.Rx)
                            || (isRxRequest && m_allowedDirections[topologyTo] == TransmissionDirection.Tx)
                            )
                        {
                            m_allowedDirections[topologyTo] = TransmissionDirection.Both;
                        }
                        else
                        {
                            // Do nothing, keep what has been selected previously
                        }
                    }
                    else
                    {
                        // Set default behavior of Tx on Port Side, Rx on Network Side
                        if (isTxRequest)
                        {
                            m_allowedDirections.Add(topologyTo, TransmissionDirection.Tx);

                            ((IDbTopologyCtrl)this).DirectionSelection = CopyDirection.CopyTxToRx;
                        }
                        else if (isRxRequest)
                        {
                            m_allowedDirections.Add(topologyTo, TransmissionDirection.Rx);

                            ((IDbTopologyCtrl)this).DirectionSelection = CopyDirection.CopyRxToTx;
                        }
                    }
                }
                else
                {
                    // Handle general unequipment of either Tx or Rx
                    if (m_allowedDirections.ContainsKey(topologyTo))
                    {
                        // The Tx half no longer allows the topology: Both falls back to Rx with
                        // CopyRxToTx, a Tx-only entry is removed, and an Rx entry stays.
                        if (isTxRequest)
                        {
                            switch (m_allowedDirections[topologyTo])
                            {
                                case TransmissionDirection.Both:
                                    {
                                        m_allowedDirections[topologyTo] = TransmissionDirection.Rx;

                                        ((IDbTopologyCtrl)this).DirectionSelection = CopyDirection.CopyRxToTx;
                                        break;
                                    }

                                case TransmissionDirection.Rx:
                                    {
                                        // Nothing to do
                                        break;
                                    }

                                case TransmissionDirection.Tx:
                                    {
                                        m_allowedDirections.Remove(topologyTo);

                                        break;
                                    }
                            }
                        }
                        else if (isRxRequest)
                        {
                            // The Rx half no longer allows the topology: Both falls back to Tx
                            // with CopyTxToRx, and an Rx-only entry is removed.
                            switch (m_allowedDirections[topologyTo])
                            {
                                case TransmissionDirection.Both:
                                    {
                                        // Force the copy to be done from Tx to Rx
                                        m_allowedDirections[topologyTo] = TransmissionDirection.Tx;

                                        ((IDbTopologyCtrl)this).DirectionSelection = CopyDirection.CopyTxToRx;
                                        break;
                                    }

                                case TransmissionDirection.Rx:
                                    {
                                        // If there is only Rx, then we are actually in a dual rx with not dualrx compatible test feature
                                        m_allowedDirections.Remove(topologyTo);
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            else
            {
                m_allowedDirections.Clear();
            }
        }

        /// <summary>
        /// Resolved from the work context's services on first use and reused afterwards; a null
        /// lookup is retried on the next access.
        /// </summary>
        private ITestReadyController TestReadyController
        {
            get
            {
                if (m_testReadyController == null)
                {
                    m_testReadyController = ((ITestTemplateFwk)this).WorkContext.Services.GetService<ITestReadyController>();
                }

                return m_testReadyController;
            }
        }

        /// <summary>
        /// The target is reset to defaults, then filled from the source by the engine, and only
        /// then activated.
        /// </summary>
        private void InitializeAndActivate(ITestTemplateFwk testTemplateFrom, ITestTemplateFwk testTemplateTo)
        {
            m_engine.InitToDefault(testTemplateTo);
            m_engine.ApplyTest(testTemplateFrom, testTemplateTo);
            m_engine.Activate(testTemplateTo);
        }

        /// <summary>
        /// Order: external timing Rx, timing Tx, DS/PDH and SONET/SDH settings when present, then
        /// the live sub-templates. Fault monitoring and signal auto-detect are not part of this
        /// list. Each element is cast through object to T.
        /// </summary>
        private IList<T> GetSubElements<T>()
        {
            var toReturn = new List<T>();
            toReturn.Add((T)(object)m_taExternalTimingRx);
            toReturn.Add((T)(object)m_taExternalTimingTx);

            if (m_taDsnPdhPersistentSettings != null)
            {
                toReturn.Add((T)(object)m_taDsnPdhPersistentSettings);
            }
            if (m_taSonetSdhPersistentSettings != null)
            {
                toReturn.Add((T)(object)m_taSonetSdhPersistentSettings);
            }
            if (TestTopology.Value != Topology.Decouple)
            {
                toReturn.Add((T)(object)m_testTemplateBoth);
            }
            else
            {
                toReturn.Add((T)(object)m_testTemplateTx);
                toReturn.Add((T)(object)m_testTemplateRx);
            }

            return toReturn;
        }

        /// <summary>
        /// When coupled, the combined template owns every caller. When decoupled, a caller found by
        /// reference in the Tx half's load sequence belongs to Tx; any other caller, null included,
        /// is attributed to Rx.
        /// </summary>
        private ITestTemplateFwk GetTestTemplateCaller(ITestSetupElement referenceCaller)
        {
            if (TestTopology.Value != Topology.Decouple)
            {
                return m_testTemplateBoth;
            }
            else
            {
                foreach (ISaveAndLoadElement iter in ((ITestTemplate)m_testTemplateTx).TTLoadSequence)
                {
                    if (iter == referenceCaller)
                    {
                        return m_testTemplateTx;
                    }
                }
                return m_testTemplateRx;
            }
        }

        /// <summary>
        /// DualRx is possible only for DsnPdhBert with both interface and DS/PDH features present,
        /// and only when the capability catalog accepts both the selected interface and the DS/PDH
        /// mapping.
        /// </summary>
        private bool IsDualRxAllowedFor(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            if (m_testApplicationType == TestApplicationType.DsnPdhBert
                && testTemplate.Interface != null
                && testTemplate.DsnPdh != null
                )
            {
                IInterfaceCapabilities interfaceCapabilities = ((ITestTemplateFwk)this).WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().
                    CapabilityCatalog.GetCapabilities<IInterfaceCapabilities>();
                IDsnPdhCapabilities dsnPdhCapabilities = ((ITestTemplateFwk)this).WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().
                    CapabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();

                InterfaceType interfaceSelection = ((DbInterfaceSetupCtrl)testTemplate.Interface.Setup).InterfaceSelection;
                DsnPdhMapping dsnPdhMapping = ((DbDsnPdhSetupCtrl)testTemplate.DsnPdh.Setup).Mapping;
                return (interfaceCapabilities.IsDualRxAllowed(interfaceSelection) && dsnPdhCapabilities.IsDualRxAllowed(dsnPdhMapping));
            }
            else
            {
                return false;
            }
        }

        private bool IsCoupledAllowedFor(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            return IsCoupledAndThroughAllowedFor(testTemplate);
        }

        private bool IsThroughAllowedFor(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            return IsCoupledAndThroughAllowedFor(testTemplate);
        }

        /// <summary>
        /// True for every application type other than SonetSdhBert. For SonetSdhBert it is true
        /// when the template has no interface, or when the selected interface allows SONET/SDH.
        /// </summary>
        private bool IsCoupledAndThroughAllowedFor(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            // For now, we only verify SONET/SDH coupled and through
            return m_testApplicationType != TestApplicationType.SonetSdhBert
                || testTemplate.Interface == null
                || IsSonetSdhPresent(testTemplate);
        }

        /// <summary>
        /// A template without an interface feature counts as having no SONET/SDH.
        /// </summary>
        private bool IsSonetSdhPresent(TTSonetSdhDsnPdhBertSuperCtrl testTemplate)
        {
            if (testTemplate.Interface != null)
            {
                IInterfaceCapabilities interfaceCapabilities = ((ITestTemplateFwk)this).WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().
                    CapabilityCatalog.GetCapabilities<IInterfaceCapabilities>();

                InterfaceType interfaceSelection = ((DbInterfaceSetupCtrl)testTemplate.Interface.Setup).InterfaceSelection;
                return interfaceCapabilities.IsSonetSdhAllowed(interfaceSelection);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Type-level checks used by CreateTTHelper; the combined SONET/SDH plus DS/PDH type
        /// satisfies both.
        /// </summary>
        private bool IsDsnPdhPresent()
        {
            return m_testApplicationType == TestApplicationType.DsnPdhBert || m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert;
        }

        private bool IsSonetSdhPresent()
        {
            return m_testApplicationType == TestApplicationType.SonetSdhBert || m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert;
        }
        #region Status Management

        /// <summary>
        /// Without an instrument there is no ready controller interaction, so both bracket methods
        /// do nothing.
        /// </summary>
        private void BeginChangingTest()
        {
            if (((ITestTemplateFwk)this).Instrument != null)
            {
                TestReadyController.BeginChangingTest();
            }
        }

        private void EndChangingTest()
        {
            ITestTemplateFwk thisTestTemplate = this;

            if (thisTestTemplate.Instrument != null)
            {
                // Update automatic injection
                IWorkContext workContext = thisTestTemplate.WorkContext;
                // The default injection is refreshed before the ready controller is told the
                // change ended, using the topology now selected.
                var errorInjectionController = workContext.Services.GetService<ICentralizedErrorInjectionCtrlFwk>();
                errorInjectionController.DefaultInjection = thisTestTemplate.GetDefaultInjectionID();

                TestReadyController.EndChangingTest(m_notificationObject);
            }
        }

        #endregion

        #region Update of tap position

        /// <summary>
        /// Builds three position scopes that share one port-numbered connector container. The trail
        /// scope holds only the connector. The trail-client scope adds the high-order SONET/SDH
        /// position. The test-application scope also adds the low-order position when the mapping
        /// is VT/TU structured.
        /// </summary>
        protected void DoUpdateTAPositions(PortNumber connectorPort, TFConnectorSetupBrowser connectorBrowser, TFSonetSdhBrowser sonetSdhBrowser, 
            TFDsnPdhBrowser dsnPdhBrowser, TFPatternBaseBrowser patternBrowser)
        {
            // Build position container Instances
            TFConnectorPositionContainer lineTFConnectorPositionContainer = new TFConnectorPositionContainer();
            lineTFConnectorPositionContainer.PortNumber = connectorPort;
            
            PositionContainer trailTrailPositionContainer = new PositionContainer();
            PositionContainer trailClientPositionContainer = new PositionContainer();
            PositionContainer testAppPositionContainer = new PositionContainer();            
            
            // Create TF position containers
            trailTrailPositionContainer.PositionElements.Add(lineTFConnectorPositionContainer);
            trailClientPositionContainer.PositionElements.Add(lineTFConnectorPositionContainer);
            testAppPositionContainer.PositionElements.Add(lineTFConnectorPositionContainer);

            if (sonetSdhBrowser != null)
            {
                trailClientPositionContainer.PositionElements.Add(sonetSdhBrowser.NonProxiedSetup.HoPosition);
                testAppPositionContainer.PositionElements.Add(sonetSdhBrowser.NonProxiedSetup.HoPosition);
                // Low-order position is included only for VT/TU structured mappings.
                if (SonetSdhUtil.IsVtTuStructured(sonetSdhBrowser.NonProxiedSetup.Mapping))
                {
                    testAppPositionContainer.PositionElements.Add(sonetSdhBrowser.NonProxiedSetup.LoPosition);
                }
            }

            // Connectors update.
            connectorBrowser.UpdateTestAppPosition(trailTrailPositionContainer);

            // Sonet/SDH update.
            if (sonetSdhBrowser  != null)
            {
                // RS/MS layers use the trail scope and the high-order path uses the trail-client
                // scope. The low-order path is updated only when a low-order type is selected.
                sonetSdhBrowser.UpdateRsMsTestAppPosition(trailTrailPositionContainer);
                sonetSdhBrowser.UpdateHoTestAppPosition(trailClientPositionContainer);
                if (sonetSdhBrowser.NonProxiedSetup.LoPosition.Lo.Value != LoType.None)
                {
                    sonetSdhBrowser.UpdateLoTestAppPosition(testAppPositionContainer);
                }
            }

            // DSN/PDH update.
            if (dsnPdhBrowser != null)
            {
                // DS/PDH and pattern positions both use the widest, test-application scope.
                dsnPdhBrowser.UpdateTestAppPosition(testAppPositionContainer);
            }

            // Pattern update.
            patternBrowser.UpdateTestAppPosition(testAppPositionContainer);
        }

        /// <summary>
        /// Updates the test application positions of the templates in use (the combined one, or
        /// the Tx and Rx ones when decoupled), each direction's browsers on port 1 and the second
        /// receiver's on port 2.
        /// </summary>
        protected void DoUpdateTAPositionsOfTestTemplates()
        {
            // Templates lacking a connector or pattern are skipped. Browsers come from "as" casts,
            // so a browser of another type is passed as null.
            foreach (TTSonetSdhDsnPdhBertSuperCtrl testTemplate in new[] { m_testTemplateBoth, m_testTemplateTx, m_testTemplateRx })
            {
                if (testTemplate == null || testTemplate.Connector == null || testTemplate.Pattern == null)
                {
                    continue;
                }
                DoUpdateTAPositions(PortNumber.Port1, testTemplate.Connector.BrowserTx as TFConnectorSetupBrowser,
                    testTemplate.SonetSdh == null ? null : testTemplate.SonetSdh.BrowserTx as TFSonetSdhBrowser,
                    testTemplate.DsnPdh == null ? null : testTemplate.DsnPdh.BrowserTx as TFDsnPdhBrowser, testTemplate.Pattern.BrowserTx as TFPatternBaseBrowser);
                DoUpdateTAPositions(PortNumber.Port1, testTemplate.Connector.BrowserRx as TFConnectorSetupBrowser,
                    testTemplate.SonetSdh == null ? null : testTemplate.SonetSdh.BrowserRx as TFSonetSdhBrowser,
                    testTemplate.DsnPdh == null ? null : testTemplate.DsnPdh.BrowserRx as TFDsnPdhBrowser, testTemplate.Pattern.BrowserRx as TFPatternBaseBrowser);
                if (testTemplate.Connector.BrowserRx2 != null && testTemplate.Pattern.BrowserRx2 != null)
                {
                    // The second receiver has no SONET/SDH browser here, so its positions carry
                    // only the connector scope.
                    DoUpdateTAPositions(PortNumber.Port2, testTemplate.Connector.BrowserRx2 as TFConnectorSetupBrowser, null,
                        testTemplate.DsnPdh == null ? null : testTemplate.DsnPdh.BrowserRx2 as TFDsnPdhBrowser, testTemplate.Pattern.BrowserRx2 as TFPatternBaseBrowser);
                }
            }
        }
        #endregion

        #region IFwkEngine Members

        /// <summary>
        /// Forwarded unchanged to the engine, so this template and its engine share one
        /// hardware-configuration flag.
        /// </summary>
        bool IEngine.EnableHardwareConfiguration
        {
            get
            {
                return ((IEngine)m_engine).EnableHardwareConfiguration;
            }
            set
            {
                ((IEngine)m_engine).EnableHardwareConfiguration = value;
            }
        }

        /// <summary>
        /// Forwarded to the engine, like the calls the topology and notification logic make on
        /// m_engine directly.
        /// </summary>
        void IEngine.ApplyTestToHardware(ITestTemplateFwk testTemplate)
        {
            ((IEngine)m_engine).ApplyTestToHardware(testTemplate);
        }

        #endregion
    }
}
