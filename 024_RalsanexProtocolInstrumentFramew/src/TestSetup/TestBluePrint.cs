/*
 * Keeps a test blueprint as a tree with a single root. The root and every non-termination node are
 * composites that can hold children, while termination nodes are leaf components. Adding a node
 * requires an existing root and a parent that GetEquivalentElement resolves to that very object.
 * Removing a node detaches it from its parent, or clears the root when it has no parent.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
	class TestBluePrint : TestBluePrintBase
	{
		protected override ITestBluePrintElement DoAddRoot(ITestCanvasNodeId rootNodeID, IInfo info, TFOutputId outputId, ITestFeature testFeature)
		{
			// Only one root is allowed at a time; DoIsPossibleAsRoot reports the same condition.
			if (Root != null)
			{
				Guard.Throw(new NotSupportedException("A root already exists. Cannot add another one."));
			}
			Root = new TestBluePrintComposite(rootNodeID, testFeature);
			Root.Info = info;
			Root.TFOutputId = outputId;

			return Root;
		}

		protected override void DoRemoveRoot()
		{
			if (Root == null)
			{
				Guard.Throw(new NullReferenceException("Root has not been assigned"));
			}

			Root = null;
		}

		protected override ITestBluePrintElement DoAddNode(ITestBluePrintElement parentOfNewNode, ITestCanvasNodeId newNodeId, IInfo info, TFOutputId outputId, BluePrintNodeType nodeType, ITestFeature testFeature)
		{
			if (outputId == null)
			{
				Guard.Throw(new ArgumentNullException("outputId"));
			}
			if (parentOfNewNode == null)
			{
				Guard.Throw(new ArgumentNullException("parentOfNewNode"));
			}
			if (Root == null)
			{
				Guard.Throw(new NotSupportedException("A root must exist before adding node."));
			}
			// Finds the element in this blueprint that matches parentOfNewNode. The reference
			// check below then rejects a node that is equal but belongs to another copy of the
			// tree.
			ITestBluePrintElement justAddedElement = ((ITestBluePrint) this).GetEquivalentElement(parentOfNewNode);
			if (justAddedElement == null)
			{
				Guard.Throw(new NotSupportedException("The parentOfNewNode passed is no longer involved in test"));
			}
			if (!ReferenceEquals(justAddedElement, parentOfNewNode))
			{
				Guard.Throw(new NotSupportedException("Node of an other test is used as reference."));
			}
			// Only composites accept children, so a termination node given as parent is rejected
			// here.
			ITestBluePrintComposite parent = parentOfNewNode as ITestBluePrintComposite;
			if (parent == null)
			{
				Guard.Throw(new NotSupportedException("parentOfNewNode is a leaf and cannot support child"));
			}

			// Termination gives a leaf that cannot take children; every other node type gives a
			// composite.
			ITestBluePrintComponent newNode = nodeType == BluePrintNodeType.Termination ? (ITestBluePrintComponent) new TestBluePrintComponent(newNodeId, testFeature) : new TestBluePrintComposite(newNodeId, testFeature);
			newNode.TFOutputId = outputId;
			parent.AddChild(newNode);
			newNode.Info = info;
			return newNode;
		}

		protected override void DoRemoveNode(ITestBluePrintElement nodeToRemove)
		{
			ITestBluePrintComponent found = (ITestBluePrintComponent) ((ITestBluePrint) this).GetEquivalentElement(nodeToRemove);
			if (found == null)
			{
				Guard.Throw(new ArgumentException("The passed nodeToRemove is not currently in test"));
			}
			// A node without a parent is the root, so removing it drops the whole tree.
			ITestBluePrintComposite parent = (ITestBluePrintComposite) found.Parent;
			if (parent == null)
			{
				((ITestBluePrint)this).RemoveRoot();
			}
			else
			{
				parent.RemoveChild(found);
			}
		}

		protected override bool DoIsPossibleAsRoot()
		{
			return (Root == null);
		}
	}
}
