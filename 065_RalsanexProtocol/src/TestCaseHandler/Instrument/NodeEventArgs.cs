/*
 * Carries a single test tree node to handlers of TestConfiguration's NodeAdded and NodeRemoved
 * events.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	public class NodeEventArgs : EventArgs
	{
		private readonly ITestTreeNodeConfiguration m_node;

		public NodeEventArgs(ITestTreeNodeConfiguration node)
		{
			m_node = node;
		}

		public ITestTreeNodeConfiguration Node
		{
			get { return m_node; }
		}
	}
}
