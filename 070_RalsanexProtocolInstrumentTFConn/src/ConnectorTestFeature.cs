/*
 * Defines canvas node ids for connector utilities and lanes, a feature id, and a factory that
 * builds the parts of a connector test feature. The factory holds one work context and passes it
 * to each setup control, hardware configuration, database setup object, app container and feature
 * it creates. The app container depends on the feature's direction. Tx objects are built unless
 * the direction is Rx, and Rx objects unless it is Tx. The CFP, MDIO and multi-lane optic setup
 * objects are built for every direction. The browser methods read the feature's setup in both
 * proxied and non-proxied form and cast its exposed app container, so they rely on the feature
 * being set up first.
 */
using System;
using System.Text;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Framework.Values;
using Ralsanex.Protocol.CapabilitiesManagerTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Node id for a connector utility; two ids are equal when both are of this class and carry
	/// equal utility types.
	/// </summary>
	public class ConnectorUtilityTestCanvasNodeId : TestCanvasNodeId
	{
		public ConnectorUtilityType Type { get; private set; }
		public ConnectorUtilityTestCanvasNodeId(ConnectorUtilityType connectorUtilityType)
		{
			Type = connectorUtilityType;
		}

		/// <summary>
		/// The is check returns false for a null other, so Type.Equals is reached only with a
		/// matching id.
		/// </summary>
		protected override bool ValueEquals(TestCanvasNodeId other)
		{
			return other is ConnectorUtilityTestCanvasNodeId && Type.Equals((other as ConnectorUtilityTestCanvasNodeId).Type);
		}

		public override void DumpToString(StringBuilder outputStringBuilder)
		{
			// PadRight fills the name to 10 characters so dumped ids line up, but it never cuts
			// longer names, so those push the columns out.
			outputStringBuilder.Append(Type.ToString().PadRight(10));
		}
	}

	/// <summary>
	/// Node id for one lane, keyed by lane type together with lane number; the same type with a
	/// different number is a different node.
	/// </summary>
	public class ConnectorLaneTestCanvasNodeId : TestCanvasNodeId
	{
		public ConnectorLaneType Type { get; private set; }
		public int Number { get; private set; }
		public ConnectorLaneTestCanvasNodeId(ConnectorLaneType laneType, int number)
		{
			Type = laneType;
			Number = number;
		}

		protected override bool ValueEquals(TestCanvasNodeId other)
		{
			return other is ConnectorLaneTestCanvasNodeId &&
				Type.Equals((other as ConnectorLaneTestCanvasNodeId).Type) &&
				Number == (other as ConnectorLaneTestCanvasNodeId).Number;
		}

		public override void DumpToString(StringBuilder outputStringBuilder)
		{
			// Type and number are joined before padding, so a type printing as X with number 3
			// dumps as X3 followed by spaces up to 10 characters.
			outputStringBuilder.Append((Type.ToString() + Number.ToString()).PadRight(10));
		}
	}

	/// <summary>
	/// Has no fields, so every instance equals every other; TestFeatureId can return a fresh one on
	/// each read and comparisons still match.
	/// </summary>
	public class ConnectorTestFeatureID : TestFeatureID
	{
		protected override bool ValueEquals(TestFeatureID other)
		{
			return other is ConnectorTestFeatureID;
		}
	}

	[CoverageExcludeAttribute]
	public class ConnectorFactory : IConnectorFactory, ITestFeatureFactory
	{
		/// <summary>
		/// Lengths of the lane arrays built in CreateTestFeatureAppContainer; every slot 0 to 9 is
		/// filled for each direction that is served.
		/// </summary>
		public const int MaxOpticLanes = 10;
		public const int MaxAuiLanes = 10;

		/// <summary>
		/// Last part of the database object id given to the setup object.
		/// </summary>
		private const string ConnectorSetupID = "ConnectorSetup";

		private readonly IWorkContext m_workContext;

		public ConnectorFactory(IWorkContext workContext)
		{
			m_workContext = workContext;
		}

		ICtrlTestFeatureSetup ITestFeatureFactory.CreateCtrlTestFeatureSetup(ITestFeature testFeature)
		{
			return new DbConnectorSetupCtrl(this, testFeature, m_workContext);
		}

		ITestFeatureHardwareConfiguration ITestFeatureFactory.CreateTestFeatureHardwareConfiguration(IComProtocolInstrument instrument, ITestFeature testFeature)
		{
			return new ConnectorHardwareConfiguration(testFeature.Direction, m_workContext);
		}

		IAttributedDbObject ITestFeatureFactory.CreateTestFeatureObjectData(IDbObjectID testFeatureContextID)
		{
			// Keeps the global and in-test context of the feature context and names the object
			// with ConnectorSetupID.
			IDbObjectID id = new DbObjectID(testFeatureContextID.GlobalContext, testFeatureContextID.InTestContext, ConnectorSetupID);
			// The binary formatter gets the same id as the object, while the text formatter takes
			// only a primitive formatter factory.
			return new AttributedDbObject(
				new DbConnectorSetup(),
				new DbObjectAttributes(
					id,
					new DbObjectFormatterPair(new DbConnectorSetupBinaryFormatter(new PrimitiveBinaryFormatterFactory(), id), new DbConnectorSetupTextFormatter(new PrimitiveTextFormatterFactory()))));
		}

		ITestAppContainer ITestFeatureFactory.CreateTestFeatureAppContainer(ITestFeature testFeature, IDbObjectID testAppContext)
		{
			// Objects for a side that is not served stay null, and that side's lane arrays keep
			// length 10 but hold only nulls; an Rx feature, for example, passes a null txOptical
			// and ten null Tx optic lanes.
			TAOpticalConnectorTx txOptical = null;
			TAOpticalConnectorRx rxOptical = null;
			TAElectricalConnectorTx txElectrical = null;
			TAElectricalConnectorRx rxElectrical = null;
			TAElectricalConnectorRx rx2Electrical = null;
			TACfp cfp = null;
			TAMdioControl mdioControl = null;
			TAOpticLaneControllerTx txOpticLaneController = null;
			TAOpticLaneControllerRx rxOpticLaneController = null;
			TAOpticLaneTx[] txOpticLane = new TAOpticLaneTx[MaxOpticLanes];
			TAOpticLaneRx[] rxOpticLane = new TAOpticLaneRx[MaxOpticLanes];
			TAAuiLaneControllerTx txAuiLaneController = null;
			TAAuiLaneControllerRx rxAuiLaneController = null;
			TAAuiLaneTx[] TxAuiLane = new TAAuiLaneTx[MaxAuiLanes];
			TAAuiLaneRx[] RxAuiLane = new TAAuiLaneRx[MaxAuiLanes];
			TAMultiLaneOpticSetup multiLaneOpticSetup = null;

			// Both tests use not-equal, so any direction other than Rx builds the Tx side, any
			// other than Tx builds the Rx side, and a direction that is neither gets both.
			if (testFeature.Direction != TransmissionDirection.Rx)
			{
				txOptical = new TAOpticalConnectorTx(m_workContext, testAppContext);
				txElectrical = new TAElectricalConnectorTx(m_workContext, testAppContext);
				for (int i = 0; i < MaxOpticLanes; i++) { txOpticLane[i] = new TAOpticLaneTx(m_workContext, testAppContext, i); }
				txOpticLaneController = new TAOpticLaneControllerTx(m_workContext, testAppContext);

				for (int i = 0; i < MaxAuiLanes; i++)
				{
					TxAuiLane[i] = new TAAuiLaneTx(m_workContext, testAppContext, i);
				}
				txAuiLaneController = new TAAuiLaneControllerTx(m_workContext, testAppContext);
			}
			if (testFeature.Direction != TransmissionDirection.Tx)
			{
				rxOptical = new TAOpticalConnectorRx(m_workContext, testAppContext);
				// The two receivers differ only in application type, Main and Auxiliary, which
				// CreateTestFeatureBrowserRx and CreateTestFeatureBrowserRx2 also pass.
				rxElectrical = new TAElectricalConnectorRx(m_workContext, testAppContext, RxApplicationType.Main);
				rx2Electrical = new TAElectricalConnectorRx(m_workContext, testAppContext, RxApplicationType.Auxiliary);
				for (int i = 0; i < MaxOpticLanes; i++) { rxOpticLane[i] = new TAOpticLaneRx(m_workContext, testAppContext, i); }
				rxOpticLaneController = new TAOpticLaneControllerRx(m_workContext, testAppContext);

				for (int i = 0; i < MaxAuiLanes; i++)
				{
					RxAuiLane[i] = new TAAuiLaneRx(m_workContext, testAppContext, i);
				}
				rxAuiLaneController = new TAAuiLaneControllerRx(m_workContext, testAppContext);
			}
			// Built whatever the direction.
			cfp = new TACfp(m_workContext, testAppContext);
			mdioControl = new TAMdioControl(m_workContext, testAppContext);
			multiLaneOpticSetup = new TAMultiLaneOpticSetup(m_workContext, testAppContext);

			// Arguments are positional, and rxElectrical and rx2Electrical share a type, so
			// swapping them would still compile but exchange Main and Auxiliary.
			return new TAConnectorContainer(txOptical, rxOptical, txElectrical, rxElectrical, rx2Electrical, txOpticLane, rxOpticLane, txOpticLaneController, rxOpticLaneController, TxAuiLane, RxAuiLane, txAuiLaneController, rxAuiLaneController, cfp, mdioControl, multiLaneOpticSetup, testFeature);
		}

		ITFConnectorBrowserTx IConnectorFactory.CreateTestFeatureBrowserTx(ITestFeature testFeature)
		{
			// The browser gets both the proxied interface and the concrete control; the direct
			// cast throws if the exposed container has another type and passes a null through.
			IDbConnectorSetupCtrl dbConnectorSetupCtrl = testFeature.GetProxiedSetup<IDbConnectorSetupCtrl>();
			DbConnectorSetupCtrl nonProxyDbConnectorSetupCtrl = testFeature.GetNonProxiedSetup<DbConnectorSetupCtrl>();			
			return new TFConnectorBrowserTx(testFeature.ID, testFeature.Data.Attributes.ID, nonProxyDbConnectorSetupCtrl, dbConnectorSetupCtrl, (ITAConnectorContainer)testFeature.AppContainerIfExposed);
		}

		ITFConnectorBrowserRx IConnectorFactory.CreateTestFeatureBrowserRx(ITestFeature testFeature)
		{
			IDbConnectorSetupCtrl dbConnectorSetupCtrl = testFeature.GetProxiedSetup<IDbConnectorSetupCtrl>();
			DbConnectorSetupCtrl nonProxyDbConnectorSetupCtrl = testFeature.GetNonProxiedSetup<DbConnectorSetupCtrl>();			
			// Differs from CreateTestFeatureBrowserRx2 only by requesting the Main receiver.
			return new TFConnectorBrowserRx(testFeature.ID, testFeature.Data.Attributes.ID, nonProxyDbConnectorSetupCtrl, dbConnectorSetupCtrl, (ITAConnectorContainer)testFeature.AppContainerIfExposed, RxApplicationType.Main);
		}

		ITFConnectorBrowserRx IConnectorFactory.CreateTestFeatureBrowserRx2(ITestFeature testFeature)
		{
			IDbConnectorSetupCtrl dbConnectorSetupCtrl = testFeature.GetProxiedSetup<IDbConnectorSetupCtrl>();
			DbConnectorSetupCtrl nonProxyDbConnectorSetupCtrl = testFeature.GetNonProxiedSetup<DbConnectorSetupCtrl>();			
			return new TFConnectorBrowserRx(testFeature.ID, testFeature.Data.Attributes.ID, nonProxyDbConnectorSetupCtrl, dbConnectorSetupCtrl, (ITAConnectorContainer)testFeature.AppContainerIfExposed, RxApplicationType.Auxiliary);
		}

		ITestFeatureID ITestFeatureFactory.TestFeatureId
		{
			get { return new ConnectorTestFeatureID(); }
		}

		ITestFeature IConnectorFactory.CreateTestFeatureInstance(TransmissionDirection direction)
		{
			// Each call makes a new feature tied to this factory and its work context.
			return new TFConnector(this, m_workContext, direction);
		}

		ITestCanvasNodeId IConnectorFactory.NodeId(ConnectorType connectorType)
		{
			return ConnectorFactory.NodeId(connectorType);
		}

		/// <summary>
		/// Static so it can be called without a factory instance; the interface member forwards
		/// here.
		/// </summary>
		static public ITestCanvasNodeId NodeId(ConnectorType connectorType)
		{
			return new ConnectorTestCanvasNodeId(connectorType);
		}

		ITestCanvasNodeId IConnectorFactory.UtilityNodeId(ConnectorUtilityType connectorUtilityType)
		{
			return new ConnectorUtilityTestCanvasNodeId(connectorUtilityType);
		}

		ITestCanvasNodeId IConnectorFactory.LaneConfigurationNodeId(ConnectorLaneConfiguration config)
		{
			return new ConnectorLaneConfigurationTestCanvasNodeId(config);
		}

		ITestCanvasNodeId IConnectorFactory.LaneTypeNodeId(ConnectorLaneType laneType, int number)
		{
			return new ConnectorLaneTestCanvasNodeId(laneType, number);
		}

		/// <summary>
		/// Builds a new array on each read, so a caller that changes the result does not affect
		/// later reads.
		/// </summary>
		ConnectorType[] IConnectorFactory.ConfigList
		{
			get
			{
				return new ConnectorType[] { 
					ConnectorType.Trn,
					ConnectorType.Xfp,
					ConnectorType.Cfp,
					ConnectorType.Sfp,
					ConnectorType.SfpPlus,
					ConnectorType.Bnc,
					ConnectorType.Bantam,
					ConnectorType.Rj48c,
					ConnectorType.Rj45,
					ConnectorType.Cxp,
					ConnectorType.ProprietaryCxp,
					ConnectorType.Qsfp,
					ConnectorType.CfpElectricalLoopback,
					ConnectorType.InternalLoopback
				};
			}
		}

		/// <summary>
		/// Also built fresh on each read.
		/// </summary>
		ConnectorLaneConfiguration[] IConnectorFactory.LaneConfigList
		{
			get
			{
				return new ConnectorLaneConfiguration[] { 
					ConnectorLaneConfiguration.Lane4x10,
					ConnectorLaneConfiguration.Lane4x25,
					ConnectorLaneConfiguration.Lane10x10,
				};
			}
		}
	}
}
