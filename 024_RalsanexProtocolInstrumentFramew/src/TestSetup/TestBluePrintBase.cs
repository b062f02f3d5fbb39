using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
	/// <summary>
	/// Tree of blueprint nodes under one root. Derived blueprints decide how the tree may change;
	/// the searches are common: a node is found by its output id with its node id or its feature's
	/// category, and the root is at depth 1.
	/// </summary>
	internal abstract class TestBluePrintBase : ITestBluePrint
	{
		internal ITestBluePrintComposite Root { get; set; }

		protected abstract ITestBluePrintElement DoAddRoot(ITestCanvasNodeId rootNodeID, IInfo info, TFOutputId outputId, ITestFeature testFeature);
		protected abstract void DoRemoveRoot();
		protected abstract ITestBluePrintElement DoAddNode(ITestBluePrintElement parentOfNewNode, ITestCanvasNodeId newNodeId, IInfo info, TFOutputId outputId, BluePrintNodeType nodeType, ITestFeature testFeature);
		protected abstract void DoRemoveNode(ITestBluePrintElement nodeToRemove);
		protected abstract bool DoIsPossibleAsRoot();

		ITestBluePrintElement ITestBluePrint.AddRoot(ITestCanvasNodeId rootNodeID, IInfo info, TFOutputId outputId, ITestFeature testFeature)
		{
			return DoAddRoot(rootNodeID, info, outputId, testFeature);
		}

		void ITestBluePrint.RemoveRoot()
		{
			DoRemoveRoot();
		}

		ITestBluePrintElement ITestBluePrint.AddNode(ITestBluePrintElement parentOfNewNode, ITestCanvasNodeId newNodeID, IInfo info, TFOutputId outputId, BluePrintNodeType nodeType, ITestFeature testFeature)
		{
			return DoAddNode(parentOfNewNode, newNodeID, info, outputId, nodeType, testFeature);
		}

		void ITestBluePrint.RemoveNode(ITestBluePrintElement nodeToRemove)
		{
			DoRemoveNode(nodeToRemove);
		}

		bool ITestBluePrint.IsPossibleAsRoot()
		{
			return DoIsPossibleAsRoot();
		}

		bool ITestBluePrint.IsInTest(ITestBluePrintElement nodeToValidate)
		{
			return ((ITestBluePrint)this).GetEquivalentElement(nodeToValidate) != null;
		}

		bool ITestBluePrint.TryGetNodesForCategory(TFOutputId outputId, ITestFeatureID categoryId, out IList<ITestBluePrintElement> nodeList)
		{
			nodeList = Nodes().Where(n => n.TFOutputId == outputId && n.TestFeature != null && Equals(n.TestFeature.TestFeatureId, categoryId)).Cast<ITestBluePrintElement>().ToList();
			return nodeList.Count != 0;
		}

		bool ITestBluePrint.TryGetNode(TFOutputId outputId, ITestCanvasNodeId newNodeID, out ITestBluePrintElement node)
		{
			node = Nodes().FirstOrDefault(n => n.TFOutputId == outputId && n.NodeId.Equals(newNodeID));
			return node != null;
		}

		/// <summary>
		/// The node of this tree equal to the reference (same node id and output id), which may be
		/// another instance, or null.
		/// </summary>
		ITestBluePrintElement ITestBluePrint.GetEquivalentElement(ITestBluePrintElement reference)
		{
			return reference == null ? null : Nodes().FirstOrDefault(n => n.Equals(reference));
		}

		/// <summary>
		/// A test is complete when it has a root and every composite node has a child, so each
		/// branch ends on a component.
		/// </summary>
		bool ITestBluePrint.IsCompleted()
		{
			return Root != null && Nodes().OfType<ITestBluePrintComposite>().All(n => n.GetNumberOfChild() != 0);
		}

		bool ITestBluePrint.IsEmpty()
		{
			return Root == null;
		}

		uint ITestBluePrint.Depth
		{
			get
			{
				uint depth = 0;
				for (IList<ITestBluePrintComponent> level = RootLevel(); level.Count != 0; level = NextLevel(level))
					depth++;
				return depth;
			}
		}

		void ITestBluePrint.TryGetNodesForDepth(uint depth, out IList<ITestBluePrintElement> nodesAtDepth)
		{
			IList<ITestBluePrintComponent> level = RootLevel();
			for (uint i = 1; i < depth && level.Count != 0; i++)
				level = NextLevel(level);
			nodesAtDepth = depth == 0 ? new List<ITestBluePrintElement>() : level.Cast<ITestBluePrintElement>().ToList();
		}

		private IList<ITestBluePrintComponent> RootLevel()
		{
			return Root == null ? new List<ITestBluePrintComponent>() : new List<ITestBluePrintComponent> { Root };
		}

		private static IList<ITestBluePrintComponent> NextLevel(IEnumerable<ITestBluePrintComponent> level)
		{
			var next = new List<ITestBluePrintComponent>();
			foreach (ITestBluePrintComposite composite in level.OfType<ITestBluePrintComposite>())
			{
				HashSet<ITestBluePrintComponent>.Enumerator children = composite.GetChildEnumerator();
				while (children.MoveNext())
					next.Add(children.Current);
			}
			return next;
		}

		private IEnumerable<ITestBluePrintComponent> Nodes()
		{
			for (IList<ITestBluePrintComponent> level = RootLevel(); level.Count != 0; level = NextLevel(level))
				foreach (ITestBluePrintComponent node in level)
					yield return node;
		}
	}
}
