/*
 * Holds a fixed-size array of LogRecord objects copied from a COM log record list and exposes it
 * by 0-based index, count and enumeration.
 */
#region Using directives

using System;
using System.Collections;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class LogRecordList : ICloneable, Interop.ComLogRecordList
	{
		private readonly LogRecord[] data;

		/// <summary>Initializes a new instance of the LogRecordList class.
		/// </summary>
		private LogRecordList(int count)
		{
			data = new LogRecord[count];
		}

		/// <summary>Initializes a new instance of the LogRecordList class.
		/// </summary>
		public LogRecordList(Interop.ILogRecordList listToCopy)
		{
			data = new LogRecord[listToCopy.Count];

			// The COM source is 1-based: with Count 3, items 1..3 land in data[0..2]. The source
			// is then released until its reference count is 0.
			for(int i = 1; i <= listToCopy.Count; i++)
			{
				data[i-1] = new LogRecord((Interop.ILogRecord)listToCopy[i]);
			}
			while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0);
		}


		#region implementation of interface ICloneable
		/// <summary>
		/// Deep copy: each non-null record is cloned through ICloneable, while null slots stay
		/// null; the private constructor sizes the new array.
		/// </summary>
		public object Clone()
		{
			LogRecordList dWouldBeClone = new LogRecordList(data.Length);

			for (int i = 0; i < data.Length; i++)
			{
				ICloneable perhapsCloneable = data[i];

				if (perhapsCloneable != null)
				{
					dWouldBeClone.data[i] = (LogRecord) perhapsCloneable.Clone();
				}
				else
				{
					dWouldBeClone.data[i] = data[i];
				}
			}

			return dWouldBeClone;
		}
		#endregion

		#region implementation of interface ILogRecordList
		public int Count
		{
			get
			{
				return data.Length;
			}
		}

		/// <summary>
		/// Explicit COM-facing indexer over the same array; unlike the source list it is 0-based,
		/// and out-of-range indexes throw.
		/// </summary>
		Interop.ComLogRecord Interop.ILogRecordList.this[int index]
		{
			get
			{
				return data[index];
			}
		}

		public LogRecord this[int index]
		{
			get
			{
				return data[index];
			}
		}
		#endregion		

		#region implementation of interface IEnumerable
		public IEnumerator GetEnumerator()
		{
			return data.GetEnumerator();
		}
		#endregion
	}
}
