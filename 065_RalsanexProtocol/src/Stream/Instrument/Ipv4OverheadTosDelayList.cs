/*
 * Turns an instrument list of values into a local integer list sized by its Count, then releases
 * the source object.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Metrics.Instrument;
using Ralsanex.Protocol.StreamPool.Instrument;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary///
	/// 	C#.NET implementation for Ipv4OverheadTosDelayList.
	/// </summary///
	public class Ipv4OverheadTosDelayList: Design.Instrument.IntList, ComIpv4OverheadTosDelayList
	{
		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="listToCopy"////COM object to copy.</param///
		public Ipv4OverheadTosDelayList(IIpv4OverheadTosDelayList listToCopy)
			: base(listToCopy.Count)
		{
			// Walks source positions 1 through Count; an empty source skips straight to the
			// release.
			for(int index = 1; index <= listToCopy.Count; index++)
			{
				// Shifts each item down one position, so a three-item source fills slots 0 to 2.
				SetValue(index - 1, listToCopy[index]);
			}
			// Release is repeated until it reports 0; do not use listToCopy below this line.
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0){}
		}
	}
}
