using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>Conversion class for converting COM objects to CLR objects should not be used directly.</summary>
	public class TrafficStreamTransportLayerTypeList :
		IntList, ComTrafficStreamTransportLayerTypeList
	{
		/// <summary>
		/// Constructs an instance of the type <tt>TrafficStreamTransportLayerTypeList</tt> by copying the <tt>ITrafficStreamTransportLayerTypeList</tt> object.
		/// </summary>
		/// <param name="listToCopy">The ITrafficStreamTransportLayerTypeList object to copy.</param>
		/// <remarks>When constructing lists by copying, remember to release the original <tt>ITrafficStreamTransportLayerTypeList</tt> object.</remarks>
		public TrafficStreamTransportLayerTypeList(ITrafficStreamTransportLayerTypeList listToCopy)
			: base(listToCopy.Count)
		{
			// The base is sized from Count; COM items 1 to Count fill slots 0 to Count-1.
			for (int i = 1; i <= listToCopy.Count; ++i)
			{
				this.SetValue(i-1, listToCopy[i]);
			}
			// Releasing until the count reaches zero frees the COM list once its values are
			// copied.
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
				;
		}
	}
}
