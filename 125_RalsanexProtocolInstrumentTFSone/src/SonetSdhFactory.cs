/*
 * Builds every part of a SONET/SDH test feature: its setup controller, its hardware configuration,
 * its stored setup object with binary and text formatters, a container of transmit and receive
 * test applications, its browsers, its canvas node IDs and position helpers. The single work
 * context given at construction goes to each setup controller, hardware configuration, test
 * application and feature created here, and its services also supply the high-order timeslot
 * capability. The container built by CreateTestFeatureAppContainer is later read back through
 * testFeature.AppContainerIfExposed by the browser methods. Every call returns a new object, and
 * each list property builds a new list on every read.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Creater of TestFeature and all its parts.
    /// </summary>
    [CoverageExcludeAttribute]
    public class SonetSdhFactory : 
        ISonetSdhFactory
    {
        #region CONSTANTS

        /// <summary>
        /// SonetSdh GlobalID of Setup
        /// </summary>
        private const string SonetSdhSetupID = "SonetSdhSetup";

        #endregion

        #region FIELDS

        /// <summary>
        /// Kept for the factory's lifetime and shared by reference with everything it creates, so
        /// all parts of one feature see the same services.
        /// </summary>
        private readonly IWorkContext m_workContext;

        #endregion

        /// <summary>
        /// Creates SonetSdhFactory instance.
        /// </summary>
        /// <param name="workContext">WorkContext</param>
        public SonetSdhFactory(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        #region I_TEST_FEA_FACT

        /// <summary>
        /// @see ITestFeatureFactory.CreateCtrlTestFeatureSetup
        /// </summary>
        ICtrlTestFeatureSetup ITestFeatureFactory.CreateCtrlTestFeatureSetup(ITestFeature testFeature)
        {
            // Passes this factory so the controller can call back into it for node IDs, lists and
            // position helpers.
            return new DbSonetSdhSetupCtrl(this, testFeature, m_workContext);
        }

        /// <summary>
        /// @see ITestFeatureFactory.CreateTestFeatureHardwareConfiguration
        /// </summary>
        ITestFeatureHardwareConfiguration ITestFeatureFactory.CreateTestFeatureHardwareConfiguration(
            IComProtocolInstrument instrument, ITestFeature testFeature)
        {
            // The instrument and feature arguments are not used; the configuration is built from
            // the work context alone.
            return new SonetSdhHardwareConfiguration(m_workContext);
        }

        /// <summary>
        /// @see ITestFeatureFactory.CreateTestFeatureObjectData
        /// </summary>
        IAttributedDbObject ITestFeatureFactory.CreateTestFeatureObjectData(IDbObjectID testFeatureContextID)
        {
            // Keeps the global and in-test context of the feature's context but always uses the
            // fixed name SonetSdhSetupID. Each feature context therefore gets exactly one setup
            // object under that name, and the binary formatter receives the same ID.
            IDbObjectID dbID = new DbObjectID(testFeatureContextID.GlobalContext, testFeatureContextID.InTestContext,
                                              SonetSdhSetupID);
                                              

            // Wraps an empty DbSonetSdhSetup with its ID and a formatter pair, binary first and
            // text second, each built on its own new primitive formatter factory.
            return new AttributedDbObject(new DbSonetSdhSetup(),
                                          new DbObjectAttributes(dbID,
                                                                 new DbObjectFormatterPair(
                                                                     new DbSonetSdhSetupBinaryFormatter(
                                                                         new PrimitiveBinaryFormatterFactory(), dbID),
                                                                     new DbSonetSdhSetupTextFormatter(
                                                                         new PrimitiveTextFormatterFactory()))));
        }

        /// <summary>
        /// @see ITestFeatureFactory.CreateTestFeatureAppContainer
        /// </summary>
        ITestAppContainer ITestFeatureFactory.CreateTestFeatureAppContainer(ITestFeature testFeature,
            IDbObjectID testAppContext)
        {
            // All seventeen references start null and only those for the feature's direction are
            // filled in, so the container always receives null for the applications of an unused
            // direction.
            TARsTx taRsTx = null;
            TARsRx taRsRx = null;
            TAMsTx taMsTx = null;
            TAMsRx taMsRx = null;
            TAFgLoTx taFgLoTx = null;
            TALopOhGroup taLopOhGroup = null;
            TALoRx taLoRx = null;
            TAFgTu3Tx taFgTu3Tx = null;
            TATu3Rx taTu3Rx = null;
            TATu3OhGroup taTu3OhGroup = null;
            TATcmLoTx taTcmLoTx = null;
            TATcmLoRx taTcmLoRx = null;
            TAFgHoTx taFgHoTx = null;
            TAHoRx taHoRx = null;
            TAHoOhGroup taHoOhGroup = null;
            TATcmHoTx taTcmHoTx = null;
            TATcmHoRx taTcmHoRx = null;

            // CapabilitiesManager stuff
            int maxNbHoTimeslots = 
                m_workContext.Services.GetService<IProtocolModuleCapabilitiesManager>().CapabilityCatalog.GetCapabilities<ISonetSdhCapabilities>().MaxNbHoTimeslots;
        

            // The capability lookup above runs before either branch, but only the regenerator and
            // multiplex section applications take maxNbHoTimeslots. The transmit set is built for
            // any direction other than Rx, and the receive set below for any direction other than
            // Tx. A direction that is neither Tx nor Rx gets both sets.
            if (testFeature.Direction != TransmissionDirection.Rx)
            {
                taRsTx = new TARsTx(m_workContext, testAppContext, maxNbHoTimeslots);
                
                taMsTx = new TAMsTx(m_workContext, testAppContext, maxNbHoTimeslots);
              
                taFgLoTx = new TAFgLoTx(m_workContext, testAppContext);

                taLopOhGroup = new TALopOhGroup(m_workContext, testAppContext);
               
                taFgTu3Tx = new TAFgTu3Tx(m_workContext, testAppContext);

                taTu3OhGroup = new TATu3OhGroup(m_workContext, testAppContext);
                
                taTcmLoTx = new TATcmLoTx(m_workContext, testAppContext);

                taFgHoTx = new TAFgHoTx(m_workContext, testAppContext);

                taHoOhGroup = new TAHoOhGroup(m_workContext, testAppContext);
                
                taTcmHoTx = new TATcmHoTx(m_workContext, testAppContext);
            }

            if (testFeature.Direction != TransmissionDirection.Tx)
            {
                taRsRx = new TARsRx(m_workContext, testAppContext, maxNbHoTimeslots);
               
                taMsRx = new TAMsRx(m_workContext, testAppContext, maxNbHoTimeslots);
                
                taLoRx = new TALoRx(m_workContext, testAppContext);
                
                taTu3Rx = new TATu3Rx(m_workContext, testAppContext);

                taTcmLoRx = new TATcmLoRx(m_workContext, testAppContext);

                taHoRx = new TAHoRx(m_workContext, testAppContext);

                taTcmHoRx = new TATcmHoRx(m_workContext, testAppContext);
            }

            // The arguments are positional and do not follow creation order: taLoRx comes before
            // taLopOhGroup, and the feature itself is last. Any change must keep this order in
            // step with the TASonetSdhContainer constructor.
            return
                new TASonetSdhContainer(taRsTx, taRsRx, taMsTx, taMsRx, taFgLoTx,
                                        taLoRx, taLopOhGroup, taFgTu3Tx, taTu3Rx, taTu3OhGroup, taTcmLoTx, taTcmLoRx,
                                        taFgHoTx, taHoRx, taHoOhGroup, taTcmHoTx, taTcmHoRx, testFeature);
        }


        /// <summary>
        /// The browser receives the proxied interface view of the setup, the concrete non-proxied
        /// controller and the feature's container. The explicit cast throws InvalidCastException if
        /// a non-null container does not implement ITASonetSdhContainer.
        /// </summary>
        public ITFSonetSdhBrowserTx CreateTestFeatureBrowserTx(ITestFeature testFeature)
        {
            IDbSonetSdhSetupCtrl proxiedSetup;
            proxiedSetup = testFeature.GetProxiedSetup<IDbSonetSdhSetupCtrl>();
            DbSonetSdhSetupCtrl nonProxiedSetup;
            nonProxiedSetup = testFeature.GetNonProxiedSetup<DbSonetSdhSetupCtrl>();
            return
                new TFSonetSdhBrowserTx(testFeature.ID, testFeature.Data.Attributes.ID,
                                        nonProxiedSetup, proxiedSetup, (ITASonetSdhContainer)testFeature.AppContainerIfExposed);
        }

        /// <summary>
        /// Same inputs as CreateTestFeatureBrowserTx, but builds the receive browser. Both browser
        /// methods are public members, not explicit interface implementations.
        /// </summary>
        public ITFSonetSdhBrowserRx CreateTestFeatureBrowserRx(ITestFeature testFeature)
        {
            IDbSonetSdhSetupCtrl proxiedSetup;
            proxiedSetup = testFeature.GetProxiedSetup<IDbSonetSdhSetupCtrl>();
            DbSonetSdhSetupCtrl nonProxiedSetup;
            nonProxiedSetup = testFeature.GetNonProxiedSetup<DbSonetSdhSetupCtrl>();
            return
                new TFSonetSdhBrowserRx(testFeature.ID, testFeature.Data.Attributes.ID,
                                        nonProxiedSetup, proxiedSetup, (ITASonetSdhContainer)testFeature.AppContainerIfExposed);
        }

        /// <summary>
        /// @see ITestFeatureFactory.TestFeatureId
        /// </summary>
        ITestFeatureID ITestFeatureFactory.TestFeatureId
        {
            // Returns a new ID object on every read, so callers should compare IDs by value rather
            // than by reference.
            get { return new SonetSdhTestFeatureID(); }
        }
        #endregion

        #region SONET_FEA_FACT

        /// <summary>
        /// @see ISonetSdhFactory.CreateTestFeatureInstance
        /// </summary>
        ITestFeature ISonetSdhFactory.CreateTestFeatureInstance(TransmissionDirection direction)
        {
            // The direction is handed to the new feature, and CreateTestFeatureAppContainer later
            // branches on the feature's Direction to choose which test applications to build.
            return new TFSonetSdh(this, m_workContext, direction);
        }

        /// <summary>
        /// @see ISonetSdhFactory.RateNodeId
        /// </summary>
        ITestCanvasNodeId ISonetSdhFactory.RateNodeId(RateType rate)
        {
            // Delegates to a static helper so the node ID is built the same way with or without a
            // factory instance. The rate helper is private, while the HO and LO helpers are
            // public.
            return RateNodeId(rate);
        }

        /// <summary>
        /// Gets the node ID associated with the specified rate.
        /// </summary>
        /// <param name="rate">Rate of the node</param>
        /// <returns>The node ID</returns>
        private static ITestCanvasNodeId RateNodeId(RateType rate)
        {
            // A new node ID object is created per call. SonetSdhHardwareConfiguration.FillTmInfo
            // recognises it by its concrete type and reads its Rate.
            return new SonetSdhRateTestCanvasNodeId(rate);
        }

        /// <summary>
        /// @see ISonetSdhFactory.HopNodeId
        /// </summary>
        ITestCanvasNodeId ISonetSdhFactory.HopNodeId(HoType ho)
        {
            return HopNodeId(ho);
        }

        /// <summary>
        /// Gets the node ID associated with the specified hop.
        /// </summary>
        /// <param name="ho">Hop of the node</param>
        /// <returns>The node ID</returns>
        public static ITestCanvasNodeId HopNodeId(HoType ho)
        {
            // FillTmInfo recognises this type and looks its Ho up in the HO table.
            return new SonetSdhHopTestCanvasNodeId(ho);
        }

        /// <summary>
        /// @see ISonetSdhFactory.LopNodeId
        /// </summary>
        ITestCanvasNodeId ISonetSdhFactory.LopNodeId(LoType lo)
        {
            return LopNodeId(lo);
        }

        /// <summary>
        /// Gets the node ID associated with the specified lop.
        /// </summary>
        /// <param name="lo">Lop of the node</param>
        /// <returns>The node ID</returns>
        public static ITestCanvasNodeId LopNodeId(LoType lo)
        {
            // FillTmInfo recognises this type and looks its Lo up in the LO table.
            return new SonetSdhLopTestCanvasNodeId(lo);
        }

        /// <summary>
        /// @see ISonetSdhFactory.RateList
        /// </summary>
        List<RateType> ISonetSdhFactory.RateList
        {
            get
            {
                // Fourteen rates, the same set as the keys of the rate table in
                // SonetSdhHardwareConfiguration. A rate added here without a table entry is
                // reported as "Invalid Rate" when FillTmInfo meets it.
                List<RateType> ruleList = new List<RateType>();
                ruleList.Add(RateType.Oc3);
                ruleList.Add(RateType.Sts1e);
                ruleList.Add(RateType.Oc12);
                ruleList.Add(RateType.Sts3e);
                ruleList.Add(RateType.Stm256);
                ruleList.Add(RateType.Oc48);
                ruleList.Add(RateType.Oc192);
                ruleList.Add(RateType.Oc768);

                ruleList.Add(RateType.Stm1e);
                ruleList.Add(RateType.Stm0e);

                ruleList.Add(RateType.Stm1);
                ruleList.Add(RateType.Stm4);
                ruleList.Add(RateType.Stm16);
                ruleList.Add(RateType.Stm64);

                return ruleList;
            }
        }

        /// <summary>
        /// @see ISonetSdhFactory.HopList
        /// </summary>
        List<HoType> ISonetSdhFactory.HopList
        {
            get
            {
                // Twelve HO types, matching the keys of the HO table in
                // SonetSdhHardwareConfiguration, so a new entry here needs a matching table entry
                // there.
                List<HoType> hopList = new List<HoType>();
                hopList.Add(HoType.Au3);
                hopList.Add(HoType.Au4);
                hopList.Add(HoType.Au44c);
                hopList.Add(HoType.Au416c);
                hopList.Add(HoType.Au464c);
                hopList.Add(HoType.Sts1);
                hopList.Add(HoType.Sts3c);
                hopList.Add(HoType.Sts12c);
                hopList.Add(HoType.Sts48c);
                hopList.Add(HoType.Sts192c);
                hopList.Add(HoType.Sts768c);
                hopList.Add(HoType.Au4256c);
                return hopList;
            }
        }

        /// <summary>
        /// @see ISonetSdhFactory.LopList
        /// </summary>
        List<LoType> ISonetSdhFactory.LopList
        {
            get
            {
                // Seven LO types, matching the keys of the LO table in
                // SonetSdhHardwareConfiguration.
                List<LoType> lopList = new List<LoType>();
                lopList.Add(LoType.Tu12);
                lopList.Add(LoType.Vt15);
                lopList.Add(LoType.Vt2);
                lopList.Add(LoType.Vt6);
                lopList.Add(LoType.Tu3);
                lopList.Add(LoType.Tu11);
                lopList.Add(LoType.Tu2);
                return lopList;
            }
        }

        /// <summary>
        /// @see ISonetSdhFactory.MappingList
        /// </summary>
        List<SonetSdhMapping> ISonetSdhFactory.MappingList
        {
            get
            {
                // Twenty-two mappings in a fresh list per read, so callers may change the returned
                // list without affecting other readers.
                List<SonetSdhMapping> mappingList = new List<SonetSdhMapping>();

                mappingList.Add(SonetSdhMapping.Sts1);
                mappingList.Add(SonetSdhMapping.Au4Tu12);
                mappingList.Add(SonetSdhMapping.Au4Tu3);
                mappingList.Add(SonetSdhMapping.Au4Tu11);
                mappingList.Add(SonetSdhMapping.Au4Tu2);
                mappingList.Add(SonetSdhMapping.Au3);
                mappingList.Add(SonetSdhMapping.Sts1Vt15);
                mappingList.Add(SonetSdhMapping.Sts1Vt2);
                mappingList.Add(SonetSdhMapping.Sts1Vt6);
                mappingList.Add(SonetSdhMapping.Sts768c);
                mappingList.Add(SonetSdhMapping.Sts12c);
                mappingList.Add(SonetSdhMapping.Sts3c);

                mappingList.Add(SonetSdhMapping.Au3Tu11);
                mappingList.Add(SonetSdhMapping.Au3Tu12);
                mappingList.Add(SonetSdhMapping.Au3Tu2);

                mappingList.Add(SonetSdhMapping.Au4);
                mappingList.Add(SonetSdhMapping.Au44c);
                mappingList.Add(SonetSdhMapping.Sts48c);
                mappingList.Add(SonetSdhMapping.Au416c);
                mappingList.Add(SonetSdhMapping.Sts192c);
                mappingList.Add(SonetSdhMapping.Au464c);
                mappingList.Add(SonetSdhMapping.Au4256c);

                return mappingList;
            }
        }
        #endregion

        /// <summary>
        /// @see ISonetSdhFactory.CreateSonetSdhHoPositionController
        /// </summary>
        TFSonetSdhHoPositionUtil ISonetSdhFactory.CreateSonetSdhHoPositionController(
            TFSonetSdhHoPositionContainer dbObject)
        {
            // Wraps the given HO position container; no state is kept in the factory.
            return new TFSonetSdhHoPositionUtil(dbObject);
        }

        /// <summary>
        /// @see ISonetSdhFactory.CreateSonetSdhLoPositionController
        /// </summary>
        TFSonetSdhLoPositionUtil ISonetSdhFactory.CreateSonetSdhLoPositionController(
            TFSonetSdhLoPositionContainer dbObject)
        {
            // Wraps the given LO position container in the same way as the HO helper.
            return new TFSonetSdhLoPositionUtil(dbObject);
        }

        /// <summary>
        /// @see ISonetSdhFactory.CreateSonetSdhHoPositionComparer
        /// </summary>
        System.Collections.Generic.IEqualityComparer<TFSonetSdhHoPositionContainer>
            ISonetSdhFactory.CreateSonetSdhHoPositionComparer()
        {
            // A new equality comparer per call, suitable for dictionaries or sets keyed by HO
            // position containers.
            return new TFSonetSdhHoPositionComparer();
        }

        /// <summary>
        /// @see ISonetSdhFactory.CreateSonetSdhLoPositionComparer
        /// </summary>
        System.Collections.Generic.IEqualityComparer<TFSonetSdhLoPositionContainer>
            ISonetSdhFactory.CreateSonetSdhLoPositionComparer()
        {
            // A new equality comparer per call for LO position containers.
            return new TFSonetSdhLoPositionComparer();
        }
    }
}
