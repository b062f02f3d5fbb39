/*
 * A blueprint tree node that holds its canvas node ID, test feature, output ID, info and optional
 * hardware configuration, plus a link to its parent composite. The copy constructor clones the
 * info and, when asked, the hardware configuration. It shares the dependency info list by
 * reference and takes the output ID through InitFromCopy. Equality uses node ID plus output ID,
 * while the hash uses only the node ID.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
	internal class TestBluePrintComponent : ITestBluePrintComponent, ITestBluePrintElement
	{

		/// <summary>
		/// Set only through SetAsParent, which a composite calls when it adopts this node; stays
		/// null for a root.
		/// </summary>
		private ITestBluePrintComponent m_parentComponent;

		readonly TestCanvasNodeId m_nodeID;

		IInfo m_info;

		IHardwareConfigInfo m_hardwareConfigInfo;

		TFOutputId m_tfOutputId;

		readonly ITestFeature m_testfeature;

		#region ctors
		internal TestBluePrintComponent(ITestCanvasNodeId nodeID, ITestFeature testFeature)
		{
			// The cast requires the concrete TestCanvasNodeId type.
			m_nodeID = (TestCanvasNodeId) nodeID;
			m_testfeature = testFeature;
		}

		internal TestBluePrintComponent(ITestBluePrintComponent copy, bool includingHardwareConfigInfo)
		{
			// The source must be a TestBluePrintComponent, because its private fields are read
			// directly.
			TestBluePrintComponent source = (TestBluePrintComponent) copy;

			m_nodeID = source.m_nodeID;
			m_testfeature = source.m_testfeature;
			if (source.m_info != null)
			{
				m_info = source.m_info.Clone();
			}
			if (source.m_hardwareConfigInfo != null)
			{
				// Without includingHardwareConfigInfo, the copy has no hardware configuration at
				// all.
				if (includingHardwareConfigInfo)
				{
					m_hardwareConfigInfo = source.m_hardwareConfigInfo.Clone();
				}
			}

			// Weak copy:
			((ITestBluePrintComponent) this).AssociatedTestAppInfoList = copy.AssociatedTestAppInfoList;

			((ITestBluePrintComponent)this).InitFromCopy(copy);
		}
		#endregion

		#region ITestBluePrintComponent Members

		IInfo ITestBluePrintElement.Info
		{
			get { return m_info; }
			set { m_info = value; }
		}

		IHardwareConfigInfo ITestBluePrintComponent.HardwareConfigInfo
		{
			get { return m_hardwareConfigInfo; }
			set { m_hardwareConfigInfo = value; }
		}

		TestCanvasNodeId ITestBluePrintElement.NodeId
		{
			get { return m_nodeID; }
		}

		TFOutputId ITestBluePrintElement.TFOutputId
		{
			get { return m_tfOutputId; }
			set { m_tfOutputId = value; }
		}

		IList<TestAppNodeDependencyInfo> ITestBluePrintComponent.AssociatedTestAppInfoList { get; set; }

		ITestFeature ITestBluePrintComponent.TestFeature
		{
			get { return m_testfeature; }
		}

		ITestBluePrintComponent ITestBluePrintComponent.Parent
		{
			get { return m_parentComponent; }
		}

		ITestBluePrintComponent ITestBluePrintComponent.Copy(bool includingTmNodeAssociation)
		{
			// Composites re-implement Copy, so calling it through the interface on a composite
			// copies the whole subtree.
			return new TestBluePrintComponent(this, includingTmNodeAssociation);
		}

		void ITestBluePrintComponent.SetAsParent(ITestBluePrintComponent composite)
		{
			// Only the link on this side is set; the composite keeps its own child set.
			m_parentComponent = composite;
		}

		void ITestBluePrintComponent.InitFromCopy(ITestBluePrintComponent component)
		{
			// No need to copy informations from this component as it is already done in the constructor above

			// object references their outputInfo so just copy reference
			m_tfOutputId = component.TFOutputId;
		}
		#endregion

		public override int GetHashCode()
		{
			// The output ID is left out of the hash, so nodes with the same ID but different
			// outputs share a bucket and are told apart by Equals.
			return m_nodeID.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			ITestBluePrintComponent component = (ITestBluePrintComponent) obj;
			if (component == null)
			{
				return false;
			}

			if (ReferenceEquals(this, component))
			{
				return true;
			}

			return m_nodeID.Equals(component.NodeId) && m_tfOutputId == component.TFOutputId;
		}
 }
}
