/*
 * Carries two ITestTreeNodeConfiguration references to handlers of TestConfiguration's NodeChanged
 * event: the node before the change and the node after it. Both are stored exactly as given.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	public class NodeChangedEventArgs : EventArgs
	{
		private readonly ITestTreeNodeConfiguration m_orignalNode;
		private readonly ITestTreeNodeConfiguration m_updatedNode;

		public NodeChangedEventArgs(ITestTreeNodeConfiguration originalCopy, ITestTreeNodeConfiguration updatedCopy)
		{
			m_orignalNode = originalCopy;
			m_updatedNode = updatedCopy;
		}

		public ITestTreeNodeConfiguration OriginalCopy
		{
			get { return m_orignalNode; }
		}

		public ITestTreeNodeConfiguration UpdatedCopy
		{
			get { return m_updatedNode; }
		}
	}
}
