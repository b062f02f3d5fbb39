/*
 * Builds the objects that make up the DsnPdh test feature: its setup data with binary and text
 * formatters, its control setup, its hardware configuration, the transmit and receive test
 * applications grouped in a container, and browsers over them. Every object that needs the work
 * context gets the one given to the constructor. The browser methods read the proxied and
 * non-proxied setup and the exposed app container from an existing test feature, so that feature
 * must already have them. It also lists the supported mappings and makes per-mapping node ids,
 * position helpers and position comparers.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    [CoverageExcludeAttribute]
    public class DsnPdhFactory : IDsnPdhFactory
    {
        /// <summary>
        /// Last part of the setup object's ID; the other two parts come from the feature's context
        /// ID.
        /// </summary>
        private const string DsnPdhSetupID = "DsnPdhSetup";
        private readonly IWorkContext m_workContext;

        public DsnPdhFactory(IWorkContext workContext)
        {
            m_workContext = workContext;
        }

        #region ITestFeatureFactory members

        ICtrlTestFeatureSetup ITestFeatureFactory.CreateCtrlTestFeatureSetup(ITestFeature testFeature)
        {
            return new DbDsnPdhSetupCtrl(this, testFeature, m_workContext);
        }

        ITestFeatureHardwareConfiguration ITestFeatureFactory.CreateTestFeatureHardwareConfiguration(
            IComProtocolInstrument instrument, ITestFeature testFeature)
        {
            return new DsnPdhHardwareConfiguration(m_workContext);
        }

        IAttributedDbObject ITestFeatureFactory.CreateTestFeatureObjectData(IDbObjectID testFeatureContextID)
        {
            // Because the name is fixed, setup IDs for different contexts differ only in their
            // global and in-test parts.
            var dsnpdhSetupId = new DbObjectID(testFeatureContextID.GlobalContext,
                                               testFeatureContextID.InTestContext,
                                               DsnPdhSetupID);

            var dsnpdhSetup = new DbDsnPdhSetup();
            // Only the binary formatter is given the ID. Both formatters get fresh primitive
            // factories and are paired into the attributes stored with the new empty setup.
            var binaryFormatter = new DbDsnPdhSetupBinaryFormatter(
                new PrimitiveBinaryFormatterFactory(), dsnpdhSetupId);
            var textFormatter = new DbDsnPdhSetupTextFormatter(new PrimitiveTextFormatterFactory());
            var attrib =
                new DbObjectAttributes(dsnpdhSetupId,
                                       new DbObjectFormatterPair(binaryFormatter, textFormatter));

            return new AttributedDbObject(dsnpdhSetup, attrib);
        }


        ITestAppContainer ITestFeatureFactory.CreateTestFeatureAppContainer(
            ITestFeature testFeature, IDbObjectID testAppContext)
        {
            TADs1Tx ds1Tx = null;
            TADs1Rx ds1Rx = null;
            TADs1Rx ds1Rx2 = null;
            TADs3Tx ds3Tx = null;
            TADs3Rx ds3Rx = null;
            TADs3Rx ds3Rx2 = null;
            TAE1Tx e1Tx = null;
            TAE1Rx e1Rx = null;
            TAE1Rx e1Rx2 = null;
            TAE2Tx e2Tx = null;
            TAE2Rx e2Rx = null;
            TAE3Tx e3Tx = null;
            TAE3Rx e3Rx = null;
            TAE4Tx e4Tx = null;
            TAE4Rx e4Rx = null;

            // Direction picks which apps exist: anything but Rx creates the six Tx apps, anything
            // but Tx creates the nine Rx apps, and apps not created stay null in the container.
            // For example, Direction Tx gives six Tx apps and nine null Rx slots, while a
            // direction equal to neither gets all fifteen.
            if (TransmissionDirection.Rx != testFeature.Direction)
            {
                ds1Tx = new TADs1Tx(m_workContext, testAppContext);
                ds3Tx = new TADs3Tx(m_workContext, testAppContext);

                e1Tx = new TAE1Tx(m_workContext, testAppContext);
                e2Tx = new TAE2Tx(m_workContext, testAppContext);
                e3Tx = new TAE3Tx(m_workContext, testAppContext);
                e4Tx = new TAE4Tx(m_workContext, testAppContext);
            }
            if (TransmissionDirection.Tx != testFeature.Direction)
            {
                // DS1, DS3 and E1 each get a Main and an Auxiliary receiver, matching the Rx and
                // Rx2 browsers below; E2, E3 and E4 get a single receiver built without an
                // application type.
                ds1Rx = new TADs1Rx(m_workContext, testAppContext, RxApplicationType.Main);
                ds1Rx2 = new TADs1Rx(m_workContext, testAppContext, RxApplicationType.Auxiliary);

                ds3Rx = new TADs3Rx(m_workContext, testAppContext, RxApplicationType.Main);
                ds3Rx2 = new TADs3Rx(m_workContext, testAppContext, RxApplicationType.Auxiliary);

                e1Rx = new TAE1Rx(m_workContext, testAppContext, RxApplicationType.Main);
                e1Rx2 = new TAE1Rx(m_workContext, testAppContext, RxApplicationType.Auxiliary);
                e2Rx = new TAE2Rx(m_workContext, testAppContext);
                e3Rx = new TAE3Rx(m_workContext, testAppContext);
                e4Rx = new TAE4Rx(m_workContext, testAppContext);
            }

            // The two receivers of one rate share a type, so swapping them in this argument list
            // would still compile; keep Main before Auxiliary as written.
            return new TADsnPdhContainer(ds1Tx, ds1Rx, ds1Rx2, ds3Tx, ds3Rx, ds3Rx2, e1Tx, e1Rx, e1Rx2, e2Tx, e2Rx, e3Tx, e3Rx, e4Tx, e4Rx, testFeature);
        }




        #endregion

        #region IDsnPdhFactory members

        ITFDsnPdhBrowserTx IDsnPdhFactory.CreateTestFeatureBrowserTx(ITestFeature testFeature)
        {
            // The proxied interface and the concrete setup control are both read from the feature
            // and passed along; the cast of the exposed app container throws if that container is
            // not an ITADsnPdhContainer.
            var ctrl = testFeature.GetProxiedSetup<IDbDsnPdhSetupCtrl>();
            var ctrlImpl = testFeature.GetNonProxiedSetup<DbDsnPdhSetupCtrl>();
            return new TFDsnPdhBrowserTx(testFeature.ID, testFeature.Data.Attributes.ID, ctrlImpl, ctrl, (ITADsnPdhContainer)testFeature.AppContainerIfExposed);
        }

        ITFDsnPdhBrowserRx IDsnPdhFactory.CreateTestFeatureBrowserRx(ITestFeature testFeature)
        {
            var ctrl = testFeature.GetProxiedSetup<IDbDsnPdhSetupCtrl>();
            var ctrlImpl = testFeature.GetNonProxiedSetup<DbDsnPdhSetupCtrl>();
            // Rx and Rx2 differ only in the application type, which selects the Main or the
            // Auxiliary receiver.
            return new TFDsnPdhBrowserRx(testFeature.ID, testFeature.Data.Attributes.ID, ctrlImpl, ctrl, (ITADsnPdhContainer)testFeature.AppContainerIfExposed, RxApplicationType.Main);
        }

        ITFDsnPdhBrowserRx IDsnPdhFactory.CreateTestFeatureBrowserRx2(ITestFeature testFeature)
        {
            var ctrl = testFeature.GetProxiedSetup<IDbDsnPdhSetupCtrl>();
            var ctrlImpl = testFeature.GetNonProxiedSetup<DbDsnPdhSetupCtrl>();
            return new TFDsnPdhBrowserRx(testFeature.ID, testFeature.Data.Attributes.ID, ctrlImpl, ctrl, (ITADsnPdhContainer)testFeature.AppContainerIfExposed, RxApplicationType.Auxiliary);
        }

        #endregion
        #region ITestFeatureFactory members
        ITestFeatureID ITestFeatureFactory.TestFeatureId
        {
            get
            {
                // Returns a new ID on each call; DsnPdhTestFeatureID's ValueEquals matches any
                // other instance of that type.
                return new DsnPdhTestFeatureID();
            }
        }
        #endregion

        #region IDsnPdhFactory members

        ITestFeature IDsnPdhFactory.CreateTestFeatureInstance(IWorkContext workContext, bool muxingDisabled, bool enableDs1Only, TransmissionDirection direction)
        {
            return new TFDsnPdh(this, workContext, muxingDisabled, enableDs1Only, direction);
        }

        ITestCanvasNodeId IDsnPdhFactory.NodeId(DsnPdhMapping mapping)
        {
            // Delegates to the static NodeId, so interface callers and static callers build the
            // same kind of id, which compares equal by mapping.
            return NodeId(mapping);
        }

        public static ITestCanvasNodeId NodeId(DsnPdhMapping mapping)
        {
            return new DsnPdhTestCanvasNodeId(mapping);
        }

        DsnPdhMapping[] IDsnPdhFactory.ConfigList
        {
            get
            {
                // A new array is built on each read, so a caller that changes it cannot affect
                // later reads. The 14 entries list single mappings and nested chains such as
                // E4E3E2E1, with E4 at index 0.
                var result = new DsnPdhMapping[14] {
                    DsnPdhMapping.E4,       //0 
                    DsnPdhMapping.E3, 
                    DsnPdhMapping.E3E2, 
                    DsnPdhMapping.E3E2E1, 
                    DsnPdhMapping.E1, 
                    DsnPdhMapping.E2, 
                    DsnPdhMapping.E2E1, 
                    DsnPdhMapping.Ds3, 
                    DsnPdhMapping.Ds3Ds1, 
                    DsnPdhMapping.Ds3E1, 
                    DsnPdhMapping.Ds1, 
                    DsnPdhMapping.E4E3, 
                    DsnPdhMapping.E4E3E2, 
                    DsnPdhMapping.E4E3E2E1
                };
                return result;
            }
        }

        DsnPdhMapping[] IDsnPdhFactory.NodeConfigList
        {
            get
            {
                // Only the six single-level mappings, the same six that
                // DsnPdhHardwareConfiguration maps to node numbers; like ConfigList, it is a new
                // array on each read.
                var result = new DsnPdhMapping[6] {
                    DsnPdhMapping.E4,       //0 
                    DsnPdhMapping.E3, 
                    DsnPdhMapping.E1,
                    DsnPdhMapping.E2, 
                    DsnPdhMapping.Ds3, 
                    DsnPdhMapping.Ds1
                };
                return result;
            }
        }

        ITFDsnPdhPositionUtil IDsnPdhFactory.CreateDbDsnPdhPositionController(DsnPdhMapping mapping)
        {
            return new TFDsnPdhPositionUtil(mapping);
        }

        IEqualityComparer<TFDsnPdhPositionContainer> IDsnPdhFactory.CreateDbDsnPdhPositionComparer()
        {
            return new TFDsnPdhPositionComparer();
        }

        #endregion
    }
}
