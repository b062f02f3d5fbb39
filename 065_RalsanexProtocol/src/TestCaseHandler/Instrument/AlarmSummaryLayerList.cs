using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	/// <summary>
	/// Conversion class for converting COM objects to CLR objects should not be used directly.
	/// </summary>
	public class AlarmSummaryLayerList :
		System.ICloneable, ComAlarmSummaryLayerList
	{
		private readonly AlarmSummaryLayer[] data;

		private AlarmSummaryLayerList(int count)
		{
			data = new AlarmSummaryLayer[count];
		}

		/// <summary>
		/// Constructs an instance of the type <tt>AlarmSummaryLayerList</tt> by copying the <tt>IAlarmSummaryLayerList</tt> object.
		/// </summary>
		/// <param name="listToCopy">The IAlarmSummaryLayerList object to copy.</param>
		/// <remarks>When constructing lists by copying, remember to release the original <tt>IAlarmSummaryLayerList</tt> object.</remarks>
		public AlarmSummaryLayerList(IAlarmSummaryLayerList listToCopy)
		{
			// The COM list is indexed from 1, so item i is stored at data[i-1]; an empty list
			// gives a zero-length array and the loop never runs.
			data = new AlarmSummaryLayer[listToCopy.Count];
			for (int i = 1; i <= listToCopy.Count; ++i)
			{
				data[i-1] = new AlarmSummaryLayer((IAlarmSummaryLayer)listToCopy[i]);
			}
			// ReleaseComObject returns the remaining reference count, so looping until zero drops
			// every runtime-callable-wrapper reference; listToCopy must not be used by the caller
			// afterwards.
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
				;
		}

		/// <summary>
		/// Performs a deep copy of the list.
		/// </summary>
		/// <returns>A new list containing copies of the original IAlarmSummaryLayer objects.</returns>
		public object Clone()
		{
			AlarmSummaryLayerList clone = new AlarmSummaryLayerList(data.Length);
			for (int i = 0; i < data.Length; ++i)
			{
				// Elements that are not ICloneable are shared between the original and the clone
				// rather than copied.
				ICloneable clonable = (data[i] as ICloneable);
				if (clonable != null)
				{
					clone.data[i] = (AlarmSummaryLayer)clonable.Clone();
				}
				else
				{
					clone.data[i] = data[i];
				}
			}
			return clone;
		}
		#region IAlarmSummaryLayerList Members

		/// <summary>
		/// Gets the number of IAlarmSummaryLayer in the list.
		/// </summary>
		public int Count
		{
			get
			{
				return data.Length;
			}
		}
		object IAlarmSummaryLayerList.this[int index]
		{
			get
			{
				// Indexing here is zero-based, unlike the one-based COM list the data was copied
				// from.
				return data[index];
			}
		}

		/// <summary>The IAlarmSummaryLayer at the specified index.</summary>
		public AlarmSummaryLayer this[int index]
		{
			get
			{
				return data[index];
			}
		}
		#endregion

		#region IEnumerable Members

		/// <summary>Gets an object to enumerate IAlarmSummaryLayer objects in the list.</summary>
		public IEnumerator GetEnumerator()
		{	
			return data.GetEnumerator();
		}
		#endregion
	}
}
