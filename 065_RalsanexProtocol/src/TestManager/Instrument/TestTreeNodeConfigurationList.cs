/*
 * Copies a COM list of tree node configurations into a managed array and then releases the COM
 * list, so Count, the indexers and the enumerator read only the array.
 */
using System.Runtime.InteropServices;
using System.Collections;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestManager.Instrument
{
	public class TestTreeNodeConfigurationList : ComTestTreeNodeConfigurationList
	{
		private readonly TestTreeNodeConfiguration[] data;

		private TestTreeNodeConfigurationList()
		{
		}

		public TestTreeNodeConfigurationList(ITestTreeNodeConfigurationList listToCopy)
		{
			data = new TestTreeNodeConfiguration[listToCopy.Count];

			// The source list is indexed from 1 and the copy from 0, so source item 1 lands in
			// data[0].
			for (int i = 1; i <= listToCopy.Count; i++)
			{
				data[i-1] = new TestTreeNodeConfiguration((ITestTreeNodeConfiguration) listToCopy[i]);
			}

			// The call repeats until Release returns 0; the loop body is empty because the call
			// itself does the work.
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
			{
			}
		}

		#region ITestTreeNodeConfigurationList Members

		public int Count
		{
			get{ return data.Length; }
		}

		object ITestTreeNodeConfigurationList.this[int index]
		{
			get{ return data[index]; }
		}

		public TestTreeNodeConfiguration this[int index]
		{
			get{ return data[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return data.GetEnumerator();
		}

		#endregion

	}
}
