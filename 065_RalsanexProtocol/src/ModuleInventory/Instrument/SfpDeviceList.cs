/*
 * Copies an interop device list into a fixed-size managed array of SfpDevice wrappers, then
 * releases the interop list, so the result no longer depends on it. Indexing is zero-based here
 * although the source is read one-based.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

// Ignore missing XML comments
#pragma warning disable 1591

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
	public class SfpDeviceList : ICloneable, IDeviceList
	{
		private readonly SfpDevice[] data;

		#region Constructors
		/// <summary>
		/// Used only by Clone, which fills the array itself.
		/// </summary>
		private SfpDeviceList(Int32 count)
		{
			data = new SfpDevice[count];
		}

		public SfpDeviceList(IDeviceList listToCopy)
		{
			data = new SfpDevice[listToCopy.Count];
			// The source is one-based: with Count 3, source items 1 to 3 land in data[0] to
			// data[2].
			for (Int32 i = 1; i <= listToCopy.Count; i++)
			{
				data[i - 1] = new SfpDevice((ISfpDevice)listToCopy[i]);
			}
			#region Release Interop IDeviceList
			// Release it 'til better factorized with the special List class to allow creating new ones from interops.
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) ;
			#endregion
		}
		#endregion

		#region IDeviceList Implementation
		public Int32 Count
		{
			get
			{
				return this.data.Length;
			}
		}
		Object IDeviceList.this[Int32 index]
		{
			get
			{
				return data[index];
			}
		}
		public SfpDevice this[Int32 index]
		{
			get
			{
				return data[index];
			}
		}

		/// <summary>
		/// Elements implementing ICloneable are cloned; the others are shared with the original
		/// list.
		/// </summary>
		public Object Clone()
		{
			SfpDeviceList dl = new SfpDeviceList(data.Length);
			for (Int32 i = 0; i < data.Length; i++)
			{
				ICloneable cloneable = data[i] as ICloneable;
				if (cloneable != null)
				{
					dl.data[i] = (SfpDevice)cloneable.Clone();
				}
				else
				{
					// Necessary anyway to have a shallow copy.
					dl.data[i] = data[i];
				}
			}
			return dl;
		}

		public IEnumerator GetEnumerator()
		{
			return this.data.GetEnumerator();
		}
		#endregion
	}
}
