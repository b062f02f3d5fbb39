/*
 * Builds the objects behind the interface test feature: its setup controller, its stored data, its
 * browsers and the feature instance itself. Two identifier types are used. Canvas node IDs are
 * compared by interface type only. Feature IDs are all equal to one another. The stored setup data
 * is given an ID named "InterfaceSetup" within the feature's contexts and gets a binary and a text
 * formatter. Every browser variant takes both the proxied setup and the non-proxied setup from the
 * test feature. The hardware configuration and app container hooks return null.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using System;
    using System.Linq;
    using System.Text;
    using FrameworkTypes.TestSetup;
    using DatabaseTypes;
    using Framework.TestSetup;
    using Framework.Database;
    using Def.Interop;
    using TFConnectorTypes;
    using Kernos.Framework.Core;
    using global::System.Collections.Generic;

    /// <summary>
    /// A canvas node identifier that is keyed by one interface type.
    /// </summary>
    public class InterfaceTestCanvasNodeId : TestCanvasNodeId
    {
        public InterfaceType Type
        {
            get;
            // The type is set only by the constructor, so equality and the dump output stay fixed
            // for the life of the instance.
            private set;
        }

        public InterfaceTestCanvasNodeId(InterfaceType interfaceType)
        {
            Type = interfaceType;
        }

        protected override bool ValueEquals(TestCanvasNodeId other)
        {
            // Two IDs are equal only when the other one is also an InterfaceTestCanvasNodeId with
            // the same interface type; for example, two IDs for E1 are equal, and E1 and E3 are
            // not.
            return (other is InterfaceTestCanvasNodeId &&
                Type.Equals((other as InterfaceTestCanvasNodeId).Type));
        }

        public override void DumpToString(StringBuilder outputStringBuilder)
        {
            // The enum name is padded to 10 characters so that dumped lines line up; for example,
            // "E1" becomes "E1" followed by eight spaces. Names of 10 or more characters are left
            // as they are.
            outputStringBuilder.Append(Type.ToString().PadRight(10));
        }
    }

    /// <summary>
    /// A feature identifier with no state of its own.
    /// </summary>
    public class InterfaceTestFeatureID : TestFeatureID
    {
        protected override bool ValueEquals(TestFeatureID other)
        {
            // Any two instances of this type count as equal, so a fresh instance can identify the
            // interface feature anywhere.
            return other is InterfaceTestFeatureID;
        }
    }

    [CoverageExclude]
    public class InterfaceFactory : IInterfaceFactory
    {
        private const string InterfaceSetupID = "InterfaceSetup";
        /// <summary>
        /// The same work context is handed to every setup controller and test feature created by
        /// this factory.
        /// </summary>
        private readonly IWorkContext m_workContext;

        public InterfaceFactory(IWorkContext workContext)            
        {
            m_workContext = workContext;
        }

        #region ITestFeatureFactory Members

        ICtrlTestFeatureSetup ITestFeatureFactory.CreateCtrlTestFeatureSetup(ITestFeature testFeature)
        {
            // Each call creates a new controller, linked back to this factory and to the given
            // feature.
            return new DbInterfaceSetupCtrl(this, testFeature, m_workContext);
        }

        ITestFeatureHardwareConfiguration ITestFeatureFactory.CreateTestFeatureHardwareConfiguration(IComProtocolInstrument instrument, ITestFeature testFeature)
        {
            // Returns null, so callers get no hardware configuration object for this feature.
            return null;
        }

        IAttributedDbObject ITestFeatureFactory.CreateTestFeatureObjectData(IDbObjectID testFeatureContextID)
        {
            // Keeps the global and in-test contexts of the feature context and only replaces the
            // name with "InterfaceSetup". Every interface feature in the same contexts therefore
            // gets an ID with the same name.
            IDbObjectID testFeatureSetupID = new DbObjectID(testFeatureContextID.GlobalContext, testFeatureContextID.InTestContext, InterfaceSetupID);
            
            // Create a database setup object instance and its attributes instance
            return new AttributedDbObject(new DbInterfaceSetup(),
                                           new DbObjectAttributes(testFeatureSetupID, 
                                               new DbObjectFormatterPair(
                                                    new DbInterfaceSetupBinaryFormatter(
                                                                new PrimitiveBinaryFormatterFactory(), 
                                                                testFeatureSetupID), 
                                                    new DbInterfaceSetupTextFormatter(new PrimitiveTextFormatterFactory())
                                               )
                                           )
                                    );
        }

        ITestAppContainer ITestFeatureFactory.CreateTestFeatureAppContainer(ITestFeature testFeature, IDbObjectID testAppContext)
        {
            // Returns null, so no app container is created for this feature.
            return null;
        }
        #endregion

        #region IInterfaceFactory Members

        ITFInterfaceBrowser IInterfaceFactory.CreateTestFeatureBrowser(Ralsanex.Protocol.Instrument.Framework.TestSetup.ITestFeature testFeature)
        {
            // Both views of the setup are taken from the feature: the proxied one by its interface
            // and the non-proxied one by its concrete type. Each browser receives both views.
            IDbInterfaceSetupCtrl proxySetup = testFeature.GetProxiedSetup<IDbInterfaceSetupCtrl>();
            DbInterfaceSetupCtrl setup = testFeature.GetNonProxiedSetup<DbInterfaceSetupCtrl>();
            // The browser is told the feature ID and the ID of the feature's data attributes along
            // with the two setups.
            return new TFInterfaceBrowser(testFeature.ID, testFeature.Data.Attributes.ID, setup, proxySetup);
        }

        ITFInterfaceBrowserTx IInterfaceFactory.CreateTestFeatureBrowserTx(Ralsanex.Protocol.Instrument.Framework.TestSetup.ITestFeature testFeature)
        {
            IDbInterfaceSetupCtrl proxySetup = testFeature.GetProxiedSetup<IDbInterfaceSetupCtrl>();
            DbInterfaceSetupCtrl setup = testFeature.GetNonProxiedSetup<DbInterfaceSetupCtrl>();
            // Built the same way as the plain browser; only the transmit-side browser type
            // differs.
            return new TFInterfaceBrowserTx(testFeature.ID, testFeature.Data.Attributes.ID, setup, proxySetup);
        }

        ITFInterfaceBrowserRx IInterfaceFactory.CreateTestFeatureBrowserRx(Ralsanex.Protocol.Instrument.Framework.TestSetup.ITestFeature testFeature)
        {
            IDbInterfaceSetupCtrl proxySetup = testFeature.GetProxiedSetup<IDbInterfaceSetupCtrl>();
            DbInterfaceSetupCtrl setup = testFeature.GetNonProxiedSetup<DbInterfaceSetupCtrl>();
            // Built the same way as the plain browser; only the receive-side browser type differs.
            return new TFInterfaceBrowserRx(testFeature.ID, testFeature.Data.Attributes.ID, setup, proxySetup);
        }


        ITestFeatureID ITestFeatureFactory.TestFeatureId
        {
            get
            {
                // A new ID is made on every read; because all instances are equal, callers can
                // compare them freely.
                return new InterfaceTestFeatureID();
            }
        }

        ITestFeature IInterfaceFactory.CreateTestFeatureInstance(FrameworkTypes.TestSetup.TransmissionDirection direction)
        {
            // The transmission direction is passed straight to the new feature instance, together
            // with this factory and the work context.
            return new TFInterface(this, m_workContext, direction);
        }

        ITestCanvasNodeId IInterfaceFactory.NodeId(InterfaceType interfaceType)
        {
            // Passes the call to the static overload, so node IDs built with or without a factory
            // instance compare equal for the same type.
            return NodeId(interfaceType);
        }

        static public ITestCanvasNodeId NodeId(InterfaceType interfaceType)
        {
            return new InterfaceTestCanvasNodeId(interfaceType);
        }

        InterfaceType[] IInterfaceFactory.ConfigList
        {
            get
            {
                // A new array of 35 interface types is built on every read, so a caller that
                // changes its copy does not affect later callers.
                return new InterfaceType[] {
                                            InterfaceType.Ds1,
                                            InterfaceType.Ds3,
                                            InterfaceType.E1,
                                            InterfaceType.E2,
                                            InterfaceType.E3,
                                            InterfaceType.E4,
                                            InterfaceType.Sts1e,
                                            InterfaceType.Sts3e,
                                            InterfaceType.Stm0e,
                                            InterfaceType.Stm1e,
                                            InterfaceType.Oc3,
                                            InterfaceType.Oc12,
                                            InterfaceType.Oc48,
                                            InterfaceType.Oc192,
                                            InterfaceType.Oc768,
                                            InterfaceType.Stm1,
                                            InterfaceType.Stm4,
                                            InterfaceType.Stm16,
                                            InterfaceType.Stm64,
                                            InterfaceType.Stm256,
                                            InterfaceType.Otu3,
                                            InterfaceType.Otu4,
                                            InterfaceType._10BaseT,
                                            InterfaceType._100BaseT,
                                            InterfaceType._100BaseX,
                                            InterfaceType._1000BaseT,
                                            InterfaceType._1000BaseX,
                                            InterfaceType._10GbLan,
                                            InterfaceType._10GbWan,
                                            InterfaceType._40Gb,
                                            InterfaceType._100Gb,
                                            InterfaceType._1x,
                                            InterfaceType._2x,
                                            InterfaceType._4x,
                                            InterfaceType._10x
                };
            }
        }


        #endregion
    }

}
