/*
 * Holds a managed copy of a COM list of test tree node data paths, built once from the COM list,
 * which is then fully released. The array backs Count, both indexers and the enumerator. Clone
 * makes its copy through a private constructor that only sizes the array.
 */
using System;
using System.Runtime.InteropServices;
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class TestTreeNodeDataPathList : RalsanexInterop.ComTestTreeNodeDataPathList, System.ICloneable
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
			TestTreeNodeDataPathList nodeList = new TestTreeNodeDataPathList(data.Length);

			for (int i = 0; i < data.Length; i++)
			{
				// Items that implement ICloneable are copied; any other item is shared between the
				// original and the clone, so the copy is deep only as far as the items allow.
				ICloneable clone = data[i] as ICloneable;
				if (clone != null)
				{
					nodeList.data[i] = (TestTreeNodeDataPath)clone.Clone();
				}
				else
				{
					nodeList.data[i] = data[i];
				}
			}

			return nodeList;
		}

		#endregion System.ICloneable members

		public TestTreeNodeDataPathList(RalsanexInterop.ITestTreeNodeDataPathList listToCopy)
		{
			this.data = new TestTreeNodeDataPath[listToCopy.Count];

			{
				for (int i = 0; i < listToCopy.Count; i++)
				{
					// COM item i + 1 fills slot i, since the COM list counts from 1.
					this.data[i] = new TestTreeNodeDataPath((RalsanexInterop.ITestTreeNodeDataPath)listToCopy[i + 1]);
				}
			}

			// Loops until the reference count reaches zero so the COM list is freed now;
			// listToCopy cannot be used once the constructor returns.
			while (Marshal.ReleaseComObject(listToCopy) != 0)
			{
			}
		}

		#endregion Public methods

		#region Public indexers

		object RalsanexInterop.ITestTreeNodeDataPathList.this[int index]
		{
			get
			{
				return data[index];
			}
		}

		public TestTreeNodeDataPath this[int index]
		{
			get
			{
				return data[index];
			}
		}

		#endregion Public indexers

		#region Private methods

		private TestTreeNodeDataPathList(int count)
		{
			data = new TestTreeNodeDataPath[count];
		}

		#endregion Private methods

		#region Private fields

		private readonly TestTreeNodeDataPath[] data;

		#endregion Private fields
	}
}
