using System;
using System.Runtime.InteropServices;

using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>
	/// This interface is an aggregator for all the statistical information obtained from a transmitter port of a given envelope.
	/// Note: This is the C# class for exposing a wrapping COM object containing the bandwidth information for one or all active
	/// Traffic Streams on a specific port.
	/// </summary>
	public class ThroughputMultiStreamDataList : ICloneable, Ralsanex.Protocol.Instrument.Interop.ComThroughputMultiStreamDataList
	{
		#region Fields

		/// <summary>
		/// Zero-based managed copy of the COM list. Once built, it never touches COM again.
		/// </summary>
		private readonly ThroughputMultiStreamDataRecord[] data;

		#endregion

		#region Constructor, Finalizer

		/// <summary>
		/// Used only by Clone, which fills every slot after allocating.
		/// </summary>
		private ThroughputMultiStreamDataList( long count )
		{
			this.data = new ThroughputMultiStreamDataRecord[count];
		}


		/// <summary>
		/// This constructor is used to convert a COM object to C# type. This
		/// constructor is used to wrap COM object in C# class, which ensures strong typing,
		/// preferred for a C# interface.
		/// </summary>
		/// <param name="listToCopy"></param>
		public ThroughputMultiStreamDataList( Ralsanex.Protocol.Instrument.Interop.IThroughputMultiStreamDataList listToCopy )
		{
			// The COM list is 1-based. Item i is stored at slot i - 1, so a list of 3 fills slots
			// 0..2.
			this.data = new ThroughputMultiStreamDataRecord[ listToCopy.Count ];
			for ( int i = 1; i <= listToCopy.Count; i++ )
			{
				// Each record copies its COM item at build time.
				this.data[ i - 1 ] = new ThroughputMultiStreamDataRecord( listToCopy[ i ] );
			}

			while ( 0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release( listToCopy ) ) ;
		}

		#endregion


		#region Implementation of IThroughputMultiStreamDataList

		/// <summary>
		/// The array length, which equals the COM Count at the moment of copying.
		/// </summary>
		public int Count
		{
			get { return this.data.Length; }
		}

		/// <summary>
		/// The explicit interface indexer is zero-based like the array, not 1-based like the source
		/// COM list.
		/// </summary>
		Ralsanex.Protocol.Instrument.Interop.ComThroughputData Ralsanex.Protocol.Instrument.Interop.IThroughputMultiStreamDataList.this[int index]
		{
			get { return this.data[index]; }
		}

		/// <summary>
		/// Zero-based. An index outside 0..Count-1 throws IndexOutOfRangeException.
		/// </summary>
		public ThroughputMultiStreamDataRecord this[int index]
		{
			get { return this.data[index]; }
		}

		#endregion


		#region ICloneable Members

		/// <summary>
		/// Records that implement ICloneable are copied. Any others are shared between the original
		/// and the clone.
		/// </summary>
		public object Clone()
		{
			ThroughputMultiStreamDataList result = new ThroughputMultiStreamDataList( this.data.Length );

			for ( int i = 0; i < this.data.Length; i++ )
			{
				ICloneable cloneable = this.data[i] as ICloneable;

				if ( cloneable != null )
				{
					result.data[i] = (ThroughputMultiStreamDataRecord)cloneable.Clone();
				}
				else
				{
					result.data[i] = this.data[i];
				}
			}

			return result;
		}

		#endregion
		#region IEnumerable Members

		/// <summary>
		/// Enumerates the array in order, starting at index 0.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.data.GetEnumerator();
		}

		#endregion
	}
}
