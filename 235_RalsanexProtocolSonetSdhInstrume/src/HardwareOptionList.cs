/*
 * Holds a fixed array of HardwareOption wrappers copied out of a COM hardware option list. The
 * public constructor reads the COM list, whose indexer starts at 1, into a zero-based array and
 * then releases the COM list. Every later count, lookup or enumeration uses only the array.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class HardwareOptionList :
		ICloneable, Interop.ComHardwareOptionList
	{
		#region Private attributes and properties

		#region Variables

		private readonly HardwareOption[] data;

		#endregion

		#region Generic constructors

		#region Private instance constructors

		private HardwareOptionList(int count)
		{
			data = new HardwareOption[count];
		}

		#endregion

		#endregion

		#region Specialized constructors

		#region Constructors to convert from other types

		#region Public instance constructors

		/// <summary>
		/// Takes ownership of listToCopy: ReleaseComObject is repeated until the count reaches
		/// zero, so the caller's wrapper cannot be used afterwards. With a COM list of 3, items 1
		/// to 3 go to data[0] to data[2].
		/// </summary>
		public HardwareOptionList(Interop.IHardwareOptionList listToCopy)
		{
			data = new HardwareOption[listToCopy.Count];
			for (int index = 1; index <= listToCopy.Count; index++)
			{
				data[index - 1] = new HardwareOption((Interop.IHardwareOption)listToCopy[index]);
			}

			while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0) ;
		}
		#endregion

		#endregion

		#endregion

		#endregion

		#region Private methods

		#endregion

		#region Implementation of Interop.IHardwareOptionList

		#region Properties

		#region Patch for generics

		object Interop.IHardwareOptionList.this[int index]
		{
			get { return data[index]; }
		}

		#endregion

		public int Count
		{
			get { return data.Length; }
		}

		#endregion

		#region Indexers

		public HardwareOption this[int index]
		{
			get { return data[index]; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Elements that implement ICloneable are cloned. Others, including null slots, are shared
		/// with the new list.
		/// </summary>
		public object Clone()
		{
			HardwareOptionList newList = new HardwareOptionList(this.data.Length);
			for (int index = 0; index < data.Length; index++)
			{
				ICloneable cloneable = data[index] as ICloneable;
				if (cloneable != null)
				{
					newList.data[index] = (HardwareOption)cloneable.Clone();
				}
				else
				{
					newList.data[index] = data[index];
				}
			}
			return newList;
		}

		/// <summary>
		/// Enumerates the array directly, so the options come out in their COM order.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return data.GetEnumerator();
		}

		#endregion

		#endregion
	}

}
