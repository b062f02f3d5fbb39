using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
	/// <summary>
	/// The test applied on the instrument: a copy of a completed workbench test. Nodes are not
	/// added to it or removed from it one by one; it is replaced by the next copy, or emptied when
	/// the workbench test is.
	/// </summary>
	internal class AppliedTestBluePrint : TestBluePrintBase
	{
		protected override ITestBluePrintElement DoAddRoot(ITestCanvasNodeId rootNodeID, IInfo info, TFOutputId outputId, ITestFeature testFeature)
		{
			Guard.Throw(new NotSupportedException("The applied test is changed through the workbench test."));
			return null;
		}

		protected override void DoRemoveRoot()
		{
			Root = null;
		}

		protected override ITestBluePrintElement DoAddNode(ITestBluePrintElement parentOfNewNode, ITestCanvasNodeId newNodeId, IInfo info, TFOutputId outputId, BluePrintNodeType nodeType, ITestFeature testFeature)
		{
			Guard.Throw(new NotSupportedException("The applied test is changed through the workbench test."));
			return null;
		}

		protected override void DoRemoveNode(ITestBluePrintElement nodeToRemove)
		{
			Guard.Throw(new NotSupportedException("The applied test is changed through the workbench test."));
		}

		protected override bool DoIsPossibleAsRoot()
		{
			return false;
		}
	}
}
