/*
 * Copies a COM list of test tree node configurations into a fixed managed array of node wrappers,
 * then fully releases the COM list. The indexers, Count and the enumerator all read that array.
 */
using System;
using System.Runtime.InteropServices;
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class TestTreeNodeConfigurationList : RalsanexInterop.ComTestTreeNodeConfigurationList
	{
		#region Public properties

		public int Count
		{
			get
			{
				return data.Length;
			}
		}

		#endregion Public properties

		#region Public indexers

		object RalsanexInterop.ITestTreeNodeConfigurationList.this[int index]
		{
			get
			{
				return data[index];
			}
		}

		public TestTreeNodeConfiguration this[int index]
		{
			get
			{
				return data[index];
			}
		}

		#endregion Public indexers

		#region Public methods

		#region System.Collections.IEnumerable members

		public System.Collections.IEnumerator GetEnumerator()
		{
			return data.GetEnumerator();
		}

		#endregion System.Collections.IEnumerable members

		public TestTreeNodeConfigurationList(RalsanexInterop.ITestTreeNodeConfigurationList listToCopy)
		{
			this.data = new TestTreeNodeConfiguration[listToCopy.Count];

			{
				for (int i = 0; i < listToCopy.Count; i++)
				{
					// The COM list is indexed from 1 and the array from 0: with Count 3, COM items
					// 1, 2 and 3 go to slots 0, 1 and 2.
					this.data[i] = TestTreeNodeConfiguration.GetWrapper((RalsanexInterop.ITestTreeNodeConfiguration)listToCopy[i + 1]);
				}
			}

			// ReleaseComObject returns the remaining reference count, so looping until zero frees
			// the COM list at once; the caller must not use listToCopy afterwards, and the items
			// already wrapped are not released here.
			while (Marshal.ReleaseComObject(listToCopy) != 0)
			{
			}
		}

		#endregion Public methods

		#region Private methods

		private TestTreeNodeConfigurationList() { }

		#endregion Private methods

		#region Private fields

		private readonly TestTreeNodeConfiguration[] data;

		#endregion Private fields
	}
}
