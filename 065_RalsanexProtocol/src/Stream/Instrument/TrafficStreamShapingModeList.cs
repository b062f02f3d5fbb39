using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary>Conversion class for converting COM objects to CLR objects should not be used directly.</summary>
	public class TrafficStreamShapingModeList :
		IntList, ComTrafficStreamShapingModeList
	{
		/// <summary>
		/// Constructs an instance of the type <tt>TrafficStreamShapingModeList</tt> by copying the <tt>ITrafficStreamShapingModeList</tt> object.
		/// </summary>
		/// <param name="listToCopy">The ITrafficStreamShapingModeList object to copy.</param>
		/// <remarks>When constructing lists by copying, remember to release the original <tt>ITrafficStreamShapingModeList</tt> object.</remarks>
		public TrafficStreamShapingModeList(ITrafficStreamShapingModeList listToCopy)
			: base(listToCopy.Count)
		{
			// One-based COM indexing maps item i to slot i-1.
			for (int i = 1; i <= listToCopy.Count; ++i)
			{
				this.SetValue(i-1, listToCopy[i]);
			}
			// Drops all wrapper references after copying, so listToCopy must not be used again.
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0)
				;
		}
	}
}
