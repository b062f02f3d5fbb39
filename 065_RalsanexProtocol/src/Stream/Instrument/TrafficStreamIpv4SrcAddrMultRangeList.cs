using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>Conversion class for converting COM objects to CLR objects should not be used directly.</summary>
	public class TrafficStreamIpv4SrcAddrMultRangeList :
		IntList, ComTrafficStreamIpv4SrcAddrMultRangeList
	{
		/// <summary>
		/// Constructs an instance of the type <tt>TrafficStreamIpv4SrcAddrMultRangeList</tt> by copying the <tt>ITrafficStreamIpv4SrcAddrMultRangeList</tt> object.
		/// </summary>
		/// <param name="listToCopy">The ITrafficStreamIpv4SrcAddrMultRangeList object to copy.</param>
		/// <remarks>When constructing lists by copying, remember to release the original <tt>ITrafficStreamIpv4SrcAddrMultRangeList</tt> object.</remarks>
		public TrafficStreamIpv4SrcAddrMultRangeList(ITrafficStreamIpv4SrcAddrMultRangeList listToCopy)
			: base(listToCopy.Count)
		{
			// Copies COM items 1 to Count into zero-based slots; an empty list leaves the base
			// empty.
			for (int i = 1; i <= listToCopy.Count; ++i)
			{
				this.SetValue(i-1, listToCopy[i]);
			}
			// Releases every reference held by the wrapper once the values are copied.
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
				;
		}
	}
}
