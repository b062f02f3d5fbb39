/*
 * Copies each item of an instrument IPv6 default gateway address mode list into a local integer
 * list sized by its Count, then releases the source object.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Metrics.Instrument;
using Ralsanex.Protocol.StreamPool.Instrument;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
	/// <summary///
	/// 	C#.NET implementation for Ipv6SourceDefaultGatewayAddressModeList.
	/// </summary///
	public class Ipv6SourceDefaultGatewayAddressModeList: Design.Instrument.IntList, ComIpv6SourceDefaultGatewayAddressModeList
	{
		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="listToCopy"////COM object to copy.</param///
		public Ipv6SourceDefaultGatewayAddressModeList(IIpv6SourceDefaultGatewayAddressModeList listToCopy)
			: base(listToCopy.Count)
		{
			// The source is indexed from 1 through Count; with Count 0 the loop is skipped and
			// only the release runs.
			for(int index = 1; index <= listToCopy.Count; index++)
			{
				// Source item 1 goes to slot 0 and item Count to slot Count - 1.
				SetValue(index - 1, listToCopy[index]);
			}
			// Release is repeated until it returns 0, so listToCopy must not be used after this
			// line.
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0){}
		}
	}
}
