using System;
using System.Collections;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestManager.Instrument
{
	
	/// <summary>
	/// A Sub class which implements an available list without all the current COM plumbing.
	/// </summary>
	public class TestTreeChildNodeAvailabilityList : ICloneable, ComTestTreeChildNodeAvailabilityList
	{
		/// <summary>
		/// A snapshot taken at construction time, so later changes on the instrument side do not
		/// show up in this list.
		/// </summary>
		private readonly TestTreeChildNodeAvailability[] data;

		private TestTreeChildNodeAvailabilityList(int count)
		{
			data = new TestTreeChildNodeAvailability[count];
		}

		///<summary>
		/// Builds a copy of a com testTreeChildNodeAvailability object list.
		///</summary>
		///<remarks> This method also releases the com object. Thus the effective object released is not the same
		///as the one that was given as argument.</remarks>
		///<exception cref="NullReferenceException">If the "listToCopy" is null.</exception>
		///<param name="listToCopy">The com TestTreeChildNodeAvailability list object that has to be copied.</param>
		public TestTreeChildNodeAvailabilityList(ITestTreeChildNodeAvailabilityList listToCopy)
		{
			data = new TestTreeChildNodeAvailability[listToCopy.Count];

			// The COM list is indexed from 1, while the managed array is indexed from 0; for
			// example, COM item 1 lands in data[0].
			for (int i = 1; i <= listToCopy.Count; i++)
				data[i - 1] = new TestTreeChildNodeAvailability((ITestTreeChildNodeAvailability) listToCopy[i]);

			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) ;
		}

		///<summary>Expose the cloning function, which valid here is not a shallow.</summary>
		///<returns>An object. This object is of course a TestTreeChildNodeAvailabilityList</returns>
		public virtual object Clone()
		{
			TestTreeChildNodeAvailabilityList ret = new TestTreeChildNodeAvailabilityList(data.Length);

			for (int i = 0; i < data.Length; i++)
			{
				// Items that do not implement ICloneable are shared by reference with the original
				// list instead of being copied.
				ICloneable itemToClone = data[i] as ICloneable;
				if (itemToClone != null)
					ret.data[i] = (TestTreeChildNodeAvailability)(itemToClone.Clone());
				else
					ret.data[i] = data[i];
			}

			return ret;
		}
		#region IList Members

		///<summary>Return the number of elements in the underlying collection.</summary>
		public int Count
		{
			get
			{
				return data.Length;
			}
		}

		/// <summary>
		/// Unlike the COM list, this indexer is zero-based, so an index equal to Count throws
		/// IndexOutOfRangeException.
		/// </summary>
		object ITestTreeChildNodeAvailabilityList.this[int index]
		{
			get { return data[index]; }
		}

		///<summary>Indexor that returns the TestTreeChildNodeAvailability wrapper at a precise index.</summary>
		///<param name="index">The index of the element to be fetched.</param>
		virtual public TestTreeChildNodeAvailability this[int index]
		{
			get { return data[index]; }
		}

		///<summary>Returns an enumerator over an array.</summary>
		///<remarks>This method exists so that foreach works on a TestTreeChildNodeAvailabilityList.</remarks>
		public IEnumerator GetEnumerator()
		{
			return data.GetEnumerator();
		}
	}
	#endregion
}
