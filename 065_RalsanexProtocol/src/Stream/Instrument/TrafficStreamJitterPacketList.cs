using System;
using System.Collections;

using Interop = Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.Stream.Instrument
{
	using CollectionBase = System.Collections.CollectionBase;

	/// <summary>
	/// Implementation of the TrafficStreamJitterPacketList object.
	/// </summary>
	public class TrafficStreamJitterPacketList
	: Ralsanex.Protocol.Design.Instrument.IntList
	, Interop.ComTrafficStreamJitterPacketList
	, Interop.ITrafficStreamJitterPacketList
	{
		/// <summary>
		/// Default constructor of the TrafficStreamJitterPacketList object.
		/// </summary>
		public TrafficStreamJitterPacketList(Interop.ITrafficStreamJitterPacketList listToCopy)
		: base(listToCopy.Count)
		{
			// The COM list is indexed from 1 while this collection is indexed from 0, so element i
			// of the source lands in slot i - 1.
			for (int index = 1; index <= listToCopy.Count; index ++)
			{
				// Add the element to the class collection
				this.SetValue(
					index - 1,
					listToCopy[index]
				);
			}

			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) ;
		}
	}
}
