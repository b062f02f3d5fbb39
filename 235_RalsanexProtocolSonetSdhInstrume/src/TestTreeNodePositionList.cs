/*
 * Keeps a managed array copy of a COM list of test tree node positions, filled once in the public
 * constructor, after which the COM list is released completely. Count, the indexers and the
 * enumerator read the array. Clone builds its result through a private constructor that allocates
 * an empty array of the same length.
 */
using System;
using System.Runtime.InteropServices;
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class TestTreeNodePositionList : RalsanexInterop.ComTestTreeNodePositionList, System.ICloneable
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

		#region Public methods

		#region System.Collections.IEnumerable members

		public System.Collections.IEnumerator GetEnumerator()
		{
			return data.GetEnumerator();
		}

		#endregion System.Collections.IEnumerable members

		#region System.ICloneable members

		public object Clone()
		{
			TestTreeNodePositionList nodeList = new TestTreeNodePositionList(data.Length);

			for (int i = 0; i < data.Length; i++)
			{
				// Each item is cloned when it implements ICloneable and otherwise shared by
				// reference with the new list, so both lists may point at the same position
				// object.
				ICloneable clone = data[i] as ICloneable;
				if (clone != null)
				{
					nodeList.data[i] = (TestTreeNodePosition)clone.Clone();
				}
				else
				{
					nodeList.data[i] = data[i];
				}
			}

			return nodeList;
		}

		#endregion System.ICloneable members

		public TestTreeNodePositionList(RalsanexInterop.ITestTreeNodePositionList listToCopy)
		{
			this.data = new TestTreeNodePosition[listToCopy.Count];

			{
				for (int i = 0; i < listToCopy.Count; i++)
				{
					// Slot i takes COM item i + 1: for a COM list of two, items 1 and 2 fill slots
					// 0 and 1.
					this.data[i] = new TestTreeNodePosition((RalsanexInterop.ITestTreeNodePosition)listToCopy[i + 1]);
				}
			}

			// Releasing until the count returned is zero drops every runtime reference to the COM
			// list, so it must not be touched after this point.
			while (Marshal.ReleaseComObject(listToCopy) != 0)
			{
			}
		}

		#endregion Public methods

		#region Public indexers

		object RalsanexInterop.ITestTreeNodePositionList.this[int index]
		{
			get
			{
				return data[index];
			}
		}

		public TestTreeNodePosition this[int index]
		{
			get
			{
				return data[index];
			}
		}

		#endregion Public indexers

		#region Private methods

		private TestTreeNodePositionList(int count)
		{
			data = new TestTreeNodePosition[count];
		}
		#endregion Private methods

		#region Private fields

		private readonly TestTreeNodePosition[] data;

		#endregion Private fields
	}
}
