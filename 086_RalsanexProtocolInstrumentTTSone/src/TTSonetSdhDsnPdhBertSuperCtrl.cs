/*
 * Assembles a BERT test template whose test features form a stack: connector, interface, optional
 * SONET/SDH, optional DSn/PDH, then pattern. Which optional layers exist is fixed by the
 * TestApplicationType given at construction. The base TestTemplate drives the Do* overrides:
 * DoCreateTF builds the layers bottom-up, DoCreateTFInterconnect collects the interconnect
 * controllers into m_tfiList, and DoCreateTTSubElementLoadSequence registers the layers in the
 * load sequence. Through ITestCanvasUser the template builds a TestCanvasEngine from those
 * load-sequence elements and interconnects. Value changes go through DoPropagateChanges, which
 * ranks the engine's possibilities by a hint list seeded in DoSetDefaultValues.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.ConstantsSystem;
using Ralsanex.Protocol.Instrument.Framework.Constants;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.Interop;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.TypeConverters;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.HardwareConfig.ApplicationFile;
using Ralsanex.Protocol.Instrument.TestSetup.HardwareConfig.ApplicationFile.Tags;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.CapabilitiesManagerTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnector;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdh;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFDsn;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPattern;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFHelperConnectorSonet;
using Ralsanex.Protocol.Instrument.TFHelperConnectorDsn;
using Ralsanex.Protocol.Instrument.TFHelperSonetSdhDsnPdh;
using Ralsanex.Protocol.Instrument.TFHelperSonetPattern;
using Ralsanex.Protocol.Instrument.TFHelperDsnPattern;
using Ralsanex.Protocol.Instrument.TFFaultMonitoring;
using Ralsanex.Protocol.Instrument.TFClockSync;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
        /// <summary>
        /// Plays two roles: a TestTemplate whose lifecycle hooks are the Do* overrides below, and
        /// an ITestCanvasUser that owns the canvas engine deciding which layer combinations are
        /// valid.
        /// </summary>
        public class TTSonetSdhDsnPdhBertSuperCtrl : TestTemplate, ITestCanvasUser
        {
            /// <summary>
            /// Every Is*Present and Is*At* predicate reads only this readonly value and Direction,
            /// so the set of layers and interconnects cannot change after construction.
            /// </summary>
            private readonly TestApplicationType m_testApplicationType;
            /// <summary>
            /// Interconnect controllers are created in DoCreateTFInterconnect. Only the
            /// connector-interface one is created for every application type; the others stay null
            /// when their predicate is false.
            /// </summary>
            private CtrlConnectorInterfaceInterconnect m_ctrlConnectorInterfaceInterconnect;
            private CtrlInterfaceSonetSdhInterconnect m_ctrlInterfaceSonetSdhInterconnect;
            private CtrlConnectorDsnPdhInterconnect m_ctrlInterfaceDsnPdhInterconnect;
            private CtrlSonetSdhDsnPdhInterconnect m_ctrlSonetSdhDsnPdhInterconnect;
            private CtrlSonetSdhPatternInterconnect m_ctrlSonetSdhPatternInterconnect;
            private CtrlDsnPdhPatternInterconnect m_ctrlDsnPdhPatternInterconnect;
            
            /// <summary>
            /// Layer instances are created in DoCreateTF. m_sonetSdh and m_dsnPdh stay null for
            /// application types that lack those layers, which is why DoDisposeTF checks each one
            /// for null.
            /// </summary>
            private ITestFeature m_connector;
            private ITestFeature m_interface;
            private ITestFeature m_sonetSdh;
            private ITestFeature m_dsnPdh;
            private ITestFeature m_pattern;
            
            /// <summary>
            /// Stays null until ITestCanvasUser.PrepareTestCanvas runs, so every member that reads
            /// the TestCanvasEngine property depends on that call having happened.
            /// </summary>
            private ITestCanvasEngine m_testCanvasEngine;
            /// <summary>
            /// Node ids that PossibilityArraySorter uses to rank possibilities. DoSetDefaultValues
            /// refills it with preferred connector and mapping nodes, and each DoPropagateChanges
            /// replaces it with the engine's SelectedPossibility.
            /// </summary>
            private IList<ITestCanvasNodeId> m_lastHintTestToMinimizeChanges;
            
            /// <summary>
            /// Database setup object for the connector-interface interconnect, created in
            /// DoCreateTFInterconnect. It is added to and removed from the indexer by the two
            /// indexer hooks, and its ID is exposed through ConnectorInterfaceInterconnectID.
            /// </summary>
            private IAttributedDbObject m_connectorInterfaceInterconnect;
            private readonly IConnectorFactory m_connectorFactory;
            private readonly IInterfaceFactory m_interfaceFactory;
            private readonly IConnectorInterfaceInterconnectFactory m_connectorInterfaceInterconnectFactory;
            private readonly ISonetSdhFactory m_sonetSdhFactory;
            private readonly IDsnPdhFactory m_dsnPdhFactory;
            private readonly IPatternFactory m_patternFactory;
            /// <summary>
            /// Holds every interconnect controller in creation order; the canvas engine receives
            /// the whole list in PrepareTestCanvas and EnableTestCanvasElements.
            /// </summary>
            private readonly List<ICtrlTestFeatureInterconnect> m_tfiList;
            
            protected TTSonetSdhDsnPdhBertSuperCtrl(string testTemplateName) : base(testTemplateName) { }
            
            /// <summary>
            /// The base template receives the Rx or Tx suffix from GetTestTemplateInTestContext, or
            /// an empty suffix for any other direction. Layer creation is left to the later
            /// DoCreateTF call.
            /// </summary>
            internal TTSonetSdhDsnPdhBertSuperCtrl(TestApplicationType testApplicationType, string testTemplateName, IDbObject notificationObject, IEngine engine , TransmissionDirection direction, IWorkContext workContext):base(testTemplateName, notificationObject, engine, GetTestTemplateInTestContext(direction), direction, workContext)
            {
                m_testApplicationType = testApplicationType;
                
                m_connectorFactory                      = new ConnectorFactory(WorkContext);
                m_interfaceFactory                      = new InterfaceFactory(WorkContext);
                m_sonetSdhFactory                       = new SonetSdhFactory(WorkContext);
                m_dsnPdhFactory                         = new DsnPdhFactory(WorkContext);
                m_patternFactory                        = new PatternFactory(WorkContext);
                m_connectorInterfaceInterconnectFactory = new ConnectorInterfaceInterconnectFactory();
                
                m_tfiList = new List<ICtrlTestFeatureInterconnect>();
                
                m_lastHintTestToMinimizeChanges = new List<ITestCanvasNodeId>();
            }
            
            /// <summary>
            /// Requires DoCreateTF to have run; before that m_pattern is null and the
            /// cast-and-access throws NullReferenceException. The result is the injection ID of the
            /// pattern's Tx browser TA.
            /// </summary>
            protected override IDbObjectID DoGetDefaultInjectionID()
            {
                return ((ITFPattern)m_pattern).BrowserTx.TA.InjectionID;
            }
            
            protected override TestTemplate DoCreateInstance(IEngine engine)
            {
                // Returns no instance, so this template cannot produce copies of itself through
                // the engine.
                return null;
            }
            
            protected override bool DoIsTemplateSupported()
            {
                // Reports the template as unsupported.
                return false;
            }
            
            protected override bool DoMustRestartIfPossible()
            {
                // Always requests a restart whenever the base class asks.
                return true;
            }
            
            /// <summary>
            /// Builds the layer stack bottom-up, each layer initialized on top of the one below it.
            /// For DsnPdhBert the stack is connector, interface, DsnPdh, pattern; for SonetSdhBert
            /// it is connector, interface, SonetSdh, pattern; for SonetSdhDsnPdhBert both middle
            /// layers are present, with DsnPdh above SonetSdh.
            /// </summary>
            protected override void DoCreateTF()
            {
                // isBERT is true only for SonetSdhDsnPdhBert and isCSUEmulationON only for
                // NiCsuEmulation, so DsnPdhBert passes false for both.
                bool isBERT = (m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert);
                bool isCSUEmulationON = (m_testApplicationType == TestApplicationType.NiCsuEmulation);

                // The same suffix the constructor handed to the base template, so each layer is
                // initialized under the matching Rx or Tx name.
                string testTemplateSuffix = GetTestTemplateInTestContext(Direction);
                
                //CONNECTOR
                m_connector = m_connectorFactory.CreateTestFeatureInstance(Direction);
                // The connector is the bottom of the stack and so has no lower layer.
                InitializeTestFeature(testTemplateSuffix, m_connector, null);
                
                //INTERFACE
                m_interface = m_interfaceFactory.CreateTestFeatureInstance(Direction);
                InitializeTestFeature(testTemplateSuffix, m_interface, m_connector);
				// Tracks the topmost layer built so far, so the pattern ends up attached to
				// whichever optional layer was created last, or to the interface when there is
				// none.
				ITestFeature bottomLayerInterface = m_interface;
				

                if(IsSonetSdhPresent())
                {
                    //SONETSDH
                    m_sonetSdh = m_sonetSdhFactory.CreateTestFeatureInstance(Direction);
                    InitializeTestFeature(testTemplateSuffix, m_sonetSdh, bottomLayerInterface);
					bottomLayerInterface = m_sonetSdh;
                }
                
                if(IsDsnPdhPresent())
                {
                    //DSNPDH
                    m_dsnPdh = m_dsnPdhFactory.CreateTestFeatureInstance(WorkContext, isBERT, isCSUEmulationON, Direction);
                    InitializeTestFeature(testTemplateSuffix, m_dsnPdh, bottomLayerInterface);
					bottomLayerInterface = m_dsnPdh;
                }
               
                //PATTERN
                m_pattern = m_patternFactory.CreateTestFeatureInstance(Direction);
                // The pattern type is set to BertTelecom for every application type, after
                // initialization.
                InitializeTestFeature(testTemplateSuffix, m_pattern, bottomLayerInterface);
                ((ITFPattern)m_pattern).CurrentPatternType = PatternType.BertTelecom;

                // Any direction other than Tx enables RtdTestAppEnable and SdtMainTestAppEnable on
                // the pattern.
                if(Direction != TransmissionDirection.Tx)
                {
                    ((ITFPattern)m_pattern).RtdTestAppEnable(true);
                    ((ITFPattern)m_pattern).SdtMainTestAppEnable(true);
                }
            }
            
            protected override void DoCreateTTHelper()
            {
                //TTHELPER
            }
            
            /// <summary>
            /// Must run after the factories exist and before PrepareTestCanvas, because m_tfiList
            /// is only filled here. Each controller links two adjacent layers in the stack built by
            /// DoCreateTF.
            /// </summary>
            protected override void DoCreateTFInterconnect()
            {
                // The setup object is keyed by this template's own ID.
                m_connectorInterfaceInterconnect = m_connectorInterfaceInterconnectFactory.CreateAttributedDbTestFeatureSetup(((ICtrlTestTemplateSetup)this).ID);
                m_ctrlConnectorInterfaceInterconnect = m_connectorInterfaceInterconnectFactory.CreateCtrlTestFeatureSetup(m_connectorFactory, m_interfaceFactory, m_connectorInterfaceInterconnect, WorkContext);
                m_tfiList.Add(m_ctrlConnectorInterfaceInterconnect);
                
                // True for SonetSdhBert and SonetSdhDsnPdhBert, the same types that create
                // m_sonetSdh.
                if(IsSonetSdhAtConnector())
                {
                    //INTERFACEINTERCONNECT
                    m_ctrlInterfaceSonetSdhInterconnect = new CtrlInterfaceSonetSdhInterconnect(m_interfaceFactory, m_sonetSdhFactory);
                    m_tfiList.Add(m_ctrlInterfaceSonetSdhInterconnect);
                }
                
                // For SonetSdhDsnPdhBert this link is only added when Direction is not Both.
                // DsnPdhBert and NiCsuEmulation always get it.
                if(IsDsnPdhAtConnector())
                {
                    //INTERFACEDSNPDH
                    m_ctrlInterfaceDsnPdhInterconnect = new CtrlConnectorDsnPdhInterconnect(m_interfaceFactory, m_dsnPdhFactory);
                    m_tfiList.Add(m_ctrlInterfaceDsnPdhInterconnect);
                }
                
                // Both layers exist only for SonetSdhDsnPdhBert. The capabilities come from the
                // module capabilities manager service.
                if(IsDsnPdhPresent() && IsSonetSdhPresent())
                {
                    //SONETSDHDSNPDH
                    m_ctrlSonetSdhDsnPdhInterconnect = new CtrlSonetSdhDsnPdhInterconnect(m_sonetSdhFactory, m_dsnPdhFactory, WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<ISonetSdhDsnPdhInterconnectCapabilities>());
                    m_tfiList.Add(m_ctrlSonetSdhDsnPdhInterconnect);
                }
                
                // Covers all types that create the DsnPdh layer, matching DoCreateTF, where the
                // pattern sits on DsnPdh whenever that layer exists.
                if(IsDsnPdhAtPattern())
                {
                    //PDHPATTERN
                    m_ctrlDsnPdhPatternInterconnect = new CtrlDsnPdhPatternInterconnect(m_dsnPdhFactory, m_patternFactory, WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<IDsnPdhPatternInterconnectCapabilities>());
                    m_tfiList.Add(m_ctrlDsnPdhPatternInterconnect);
                }
                
                // Only SonetSdhBert links SonetSdh directly to the pattern; in SonetSdhDsnPdhBert
                // the DsnPdh layer sits between them.
                if(IsSonetSdhAtPattern())
                {
                    //TSSPATTERN
                    m_ctrlSonetSdhPatternInterconnect = new CtrlSonetSdhPatternInterconnect(m_sonetSdhFactory, m_patternFactory);
                    m_tfiList.Add(m_ctrlSonetSdhPatternInterconnect);
                }
            }
            
            /// <summary>
            /// Adds the layers in the same bottom-up order as DoCreateTF. GetTestCanvasElements
            /// reads this sequence, so it must be filled before the canvas is prepared or enabled.
            /// </summary>
            protected override void DoCreateTTSubElementLoadSequence()
            {
                // The connector and interface are always added, as are their instances in
                // DoCreateTF.
                AddSaveAndLoadElementInLoadSequence(m_connector);
                AddSaveAndLoadElementInLoadSequence(m_interface);

                if(IsSonetSdhPresent())
                {
                    AddSaveAndLoadElementInLoadSequence(m_sonetSdh);
                }
                
                if(IsDsnPdhPresent())
                {
                    AddSaveAndLoadElementInLoadSequence(m_dsnPdh);
                }

                AddSaveAndLoadElementInLoadSequence(m_pattern);
            }
            
            protected override void DoAddTTObjectsToIndexer()
            {
                // Adds only the connector-interface setup object to the indexer;
                // DoRemoveTTObjectsFromIndexer removes it again by its ID.
                IInternalDbObjectIndexer indexer = WorkContext.Services.GetService<IInternalDbObjectIndexer>();
                indexer.AddObject(m_connectorInterfaceInterconnect);
            }
            
            protected override void DoRemoveTTObjectsFromIndexer()
            {
                IInternalDbObjectIndexer indexer = WorkContext.Services.GetService<IInternalDbObjectIndexer>();
                // Requires DoCreateTFInterconnect to have run; otherwise
                // m_connectorInterfaceInterconnect is null.
                indexer.RemoveObjects(m_connectorInterfaceInterconnect.Attributes.ID);
            }
            
            protected override void DoInitializeHardwareConfig() { }
            
            protected override void DoCreateBrowsers() { }
            
            protected override void DoAddDbObjectIdAndFormatterTo(Dictionary<IDbObjectID, IDbObjectTextFormatter> dictionary) { }
            
            public override void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply) { }
            
            /// <summary>
            /// First propagates the engine's full possibility set without a reference caller and
            /// without hints. Then it builds a hint list of preferred nodes and propagates again
            /// through DoPropagateChanges so the hints steer the result.
            /// </summary>
            protected override void DoSetDefaultValues()
            {
                ((ITestCanvasUser)this).TestCanvasEngine.PropagateChangesTo(null, ((ITestCanvasUser)this).TestCanvasEngine.FullSetOfPossibility);
                
                // Both capability objects are read up front, although the mapping branch uses them
                // only for SonetSdhDsnPdhBert.
                IDsnPdhCapabilities             dsnPdhCapabilities              = WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
                ISonetSdhCapabilities           sonetSdhCapabilities            = WorkContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<ISonetSdhCapabilities>();
                
                m_lastHintTestToMinimizeChanges.Clear();
                
                // Picks the preferred connector from the nodes that NodeHasRootAndLeaf reports.
                // DsnPdhBert chooses Bnc if available, otherwise Bantam. Other types try Sfp,
                // Rj48c, Bantam, then Bnc, with Bnc as the fallback. Example: with only Rj48c and
                // Bnc available, a SonetSdhBert template chooses Rj48c.
                ConnectorType connectorType;
                if( m_testApplicationType == TestApplicationType.DsnPdhBert )
                {
                    connectorType = (((ITestCanvasUser)this).TestCanvasEngine.TestCanvas.NodeHasRootAndLeaf(m_connectorFactory.NodeId(ConnectorType.Bnc)) ? ConnectorType.Bnc : ConnectorType.Bantam);
                }
                else if( ((ITestCanvasUser)this).TestCanvasEngine.TestCanvas.NodeHasRootAndLeaf(m_connectorFactory.NodeId(ConnectorType.Sfp)) )
                {
                    connectorType = ConnectorType.Sfp;
                }
                else if( ((ITestCanvasUser)this).TestCanvasEngine.TestCanvas.NodeHasRootAndLeaf(m_connectorFactory.NodeId(ConnectorType.Rj48c)) )
                {
                    connectorType = ConnectorType.Rj48c;
                }
                else if( ((ITestCanvasUser)this).TestCanvasEngine.TestCanvas.NodeHasRootAndLeaf(m_connectorFactory.NodeId(ConnectorType.Bantam)) )
                {
                    connectorType = ConnectorType.Bantam;
                }
                else if( ((ITestCanvasUser)this).TestCanvasEngine.TestCanvas.NodeHasRootAndLeaf(m_connectorFactory.NodeId(ConnectorType.Bnc)) )
                {
                    connectorType = ConnectorType.Bnc;
                }
                else
                {
                    connectorType = ConnectorType.Bnc;
                }

                m_lastHintTestToMinimizeChanges.Add(m_connectorFactory.NodeId(connectorType));
                
                // Only SonetSdhDsnPdhBert adds a mapping hint. Example: SONET enabled with DSn
                // disabled yields the hints Sfp (if present) and E1.
                if( m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert )
                {
                    if(sonetSdhCapabilities.SonetEnabled)
                    {
                        if(dsnPdhCapabilities.DsnEnabled)
                        {
                            m_lastHintTestToMinimizeChanges.Add(m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1));
                        }
                        else
                        {
                            m_lastHintTestToMinimizeChanges.Add(m_dsnPdhFactory.NodeId(DsnPdhMapping.E1));
                        }
                    }
                    else if(dsnPdhCapabilities.PdhEnabled)
                    {
                        if( ((ITestCanvasUser)this).TestCanvasEngine.TestCanvas.NodeHasRootAndLeaf(m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1)) )
                        {
                            m_lastHintTestToMinimizeChanges.Add(m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1));
                        }
                        else
                        {
                            m_lastHintTestToMinimizeChanges.Add(m_dsnPdhFactory.NodeId(DsnPdhMapping.E1));
                        }
                    }
                    else
                    {
                        // With neither SONET nor PDH enabled, the hints become the Tu11 low-order
                        // path node plus DS1.
                        m_lastHintTestToMinimizeChanges.Add(m_sonetSdhFactory.LopNodeId(LoType.Tu11));
                        m_lastHintTestToMinimizeChanges.Add(m_dsnPdhFactory.NodeId(DsnPdhMapping.Ds1));
                    }
                }
                
                // Uses the hints just built; afterward the list holds the engine's selection
                // instead.
                DoPropagateChanges(null);
            }
            
            /// <summary>
            /// The optional layers may be null depending on the application type, so each layer is
            /// checked before disposal.
            /// </summary>
            protected override void DoDisposeTF()
            {
                if(m_connector != null) m_connector.Dispose();
                if(m_interface != null) m_interface.Dispose();
                if(m_sonetSdh != null) m_sonetSdh.Dispose();
                if(m_dsnPdh != null) m_dsnPdh.Dispose();
                if(m_pattern != null) m_pattern.Dispose();
            }
            
            protected override void AddLocalStateControlHelper(IList<IStateControlHelper> listOfStateObserver) { }
            
            protected override void DoStoreCommonData(IWhiteboardService storageService) { }
            
            protected override void DoRetrieveCommonData(IWhiteboardService retrievalService) { }
            
            /// <summary>
            /// MinimizeTerminaisonChange reorders the full possibility set using the current hints
            /// before propagation, so the engine favors possibilities matching the previous choice.
            /// </summary>
            protected override void DoPropagateChanges(ITestSetupElement referenceCaller)
            {
                IPossibilityArray sortedPossibilities = PossibilityArraySorter.MinimizeTerminaisonChange(((ITestCanvasUser)this).TestCanvasEngine.FullSetOfPossibility, m_lastHintTestToMinimizeChanges);
                ((ITestCanvasUser)this).TestCanvasEngine.PropagateChangesTo(referenceCaller, sortedPossibilities);
                // The selection becomes the hint list for the next call, so later changes keep the
                // current setup as far as the engine allows.
                m_lastHintTestToMinimizeChanges = ((ITestCanvasUser)this).TestCanvasEngine.SelectedPossibility;
            }
            
            protected override void DoApplyTest(ITestTemplateFwk testTemplateToApply)
            {
                ((ITestCanvasUser)this).TestCanvasEngine.ApplyTest(((ITestCanvasUser)testTemplateToApply).TestCanvasEngine);
            }
            
            public override bool UsesCentralizedErrorInjection
            {
                // Always true.
                get { return true; }
            }
            
            internal IDbObjectID ConnectorInterfaceInterconnectID
            {
                // Null-dereferences if DoCreateTFInterconnect has not run.
                get { return m_connectorInterfaceInterconnect.Attributes.ID; }
            }
            
            internal ITFConnector Connector
            {
                // These accessors cast the stored layer. SonetSdh and DsnPdh return null when that
                // layer was not created, and every accessor returns null before DoCreateTF.
                get { return (ITFConnector)m_connector; }
            }
            
            internal ITFInterface Interface
            {
                get { return (ITFInterface)m_interface; }
            }
            
            internal ITFSonetSdh SonetSdh
            {
                get { return (ITFSonetSdh)m_sonetSdh; }
            }
            
            internal ITFDsnPdh DsnPdh
            {
                get { return (ITFDsnPdh)m_dsnPdh; }
            }
            
            internal ITFPattern Pattern
            {
                get { return (ITFPattern)m_pattern; }
            }
            
            internal CtrlConnectorDsnPdhInterconnect InterfaceDsnPdhInterconnect
            {
                // Null unless IsDsnPdhAtConnector held when the interconnects were created; the
                // next two accessors behave the same way with their own predicates.
                get { return m_ctrlInterfaceDsnPdhInterconnect; }
            }
            
            internal CtrlDsnPdhPatternInterconnect DsnPdhPatternInterconnect
            {
                get { return m_ctrlDsnPdhPatternInterconnect; }
            }
            
            internal CtrlSonetSdhPatternInterconnect SonetSdhPatternInterconnect
            {
                get { return m_ctrlSonetSdhPatternInterconnect; }
            }

            /// <summary>
            /// Creates a new engine on each call, replacing any earlier one. It is then fed the
            /// load-sequence elements and m_tfiList, so both the load sequence and the
            /// interconnects must be built beforehand.
            /// </summary>
            void ITestCanvasUser.PrepareTestCanvas(IWorkContext workContext)
            {
                m_testCanvasEngine = new TestCanvasEngine(workContext);

                IList<ITestCanvasElement> testCanvasElements = GetTestCanvasElements();
                
                ((ITestCanvasUser)this).TestCanvasEngine.PrepareTestCanvas(testCanvasElements, m_tfiList);
            }
            
            void ITestCanvasUser.EnableTestCanvasElements(IWorkContext workContext)
            {
                IList<ITestCanvasElement> testCanvasElements = GetTestCanvasElements();
                
                ((ITestCanvasUser)this).TestCanvasEngine.EnableTestCanvasElements(testCanvasElements, m_tfiList);
                // The correlation list is filled from the canvas only after the elements are
                // enabled.
                m_ctrlConnectorInterfaceInterconnect.FillCorrelationList(((ITestCanvasUser)this).TestCanvasEngine.TestCanvas);
            }

            void ITestCanvasUser.CleanTestCanvas()
            {
                ((ITestCanvasUser)this).TestCanvasEngine.CleanTestCanvas();
            }
            
            ITestCanvasEngine ITestCanvasUser.TestCanvasEngine { get {return m_testCanvasEngine;} }
            
            /// <summary>
            /// Maps Rx to "Rx" and Tx to "Tx"; any other direction, such as Both, gives an empty
            /// suffix.
            /// </summary>
            private static string GetTestTemplateInTestContext(TransmissionDirection direction)
            {
                string testTemplateSuffix = "";
                if(direction == TransmissionDirection.Rx) testTemplateSuffix = "Rx";
                else if(direction == TransmissionDirection.Tx) testTemplateSuffix = "Tx";
                
                return testTemplateSuffix;
            }
            
            /// <summary>
            /// Keeps, in load order, only the load-sequence entries that are also
            /// ITestCanvasElement; if the sequence is empty, it returns an empty list.
            /// </summary>
            private IList<ITestCanvasElement> GetTestCanvasElements()
            {
                List<ITestCanvasElement> testCanvasElements = new List<ITestCanvasElement>();
                
                foreach(ISaveAndLoadElement saveAndLoadElement in ((ITestTemplate)this).TTLoadSequence)
                {
                    if(saveAndLoadElement is ITestCanvasElement)
                    {
                        testCanvasElements.Add((ITestCanvasElement)saveAndLoadElement);
                    }
                }
                return testCanvasElements;
            }
            
            /// <summary>
            /// True for DsnPdhBert, SonetSdhDsnPdhBert and NiCsuEmulation; it controls DsnPdh
            /// creation, loading and the SonetSdh-DsnPdh link.
            /// </summary>
            private bool IsDsnPdhPresent()
            {
                return (m_testApplicationType == TestApplicationType.DsnPdhBert || m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert || m_testApplicationType == TestApplicationType.NiCsuEmulation);
            }
            
            private bool IsDsnPdhAtConnector()
            {
                // Same types as IsDsnPdhPresent, except that SonetSdhDsnPdhBert also needs a
                // direction other than Both.
                return (m_testApplicationType == TestApplicationType.DsnPdhBert || m_testApplicationType == TestApplicationType.NiCsuEmulation || (m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert && Direction != TransmissionDirection.Both));
            }

            private bool IsDsnPdhAtPattern()
            {
                return (m_testApplicationType == TestApplicationType.DsnPdhBert || m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert || m_testApplicationType == TestApplicationType.NiCsuEmulation);
            }
            
            private bool IsSonetSdhPresent()
            {
                // Controls SonetSdh creation and loading; true for SonetSdhBert and
                // SonetSdhDsnPdhBert.
                return (m_testApplicationType == TestApplicationType.SonetSdhBert || m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert);
            }
            
            private bool IsSonetSdhAtConnector()
            {
                return (m_testApplicationType == TestApplicationType.SonetSdhBert || m_testApplicationType == TestApplicationType.SonetSdhDsnPdhBert);
            }

            private bool IsSonetSdhAtPattern()
            {
                // Only SonetSdhBert, the one SONET type without a DsnPdh layer above SonetSdh.
                return (m_testApplicationType == TestApplicationType.SonetSdhBert);
            }
        }
    }
