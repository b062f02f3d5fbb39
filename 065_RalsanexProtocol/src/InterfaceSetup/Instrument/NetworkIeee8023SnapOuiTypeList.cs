/*
 * Builds a local integer list from an instrument list by copying each item, then releasing the
 * source object.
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
	/// 	C#.NET implementation for NetworkIeee8023SnapOuiTypeList.
	/// </summary///
	public class NetworkIeee8023SnapOuiTypeList: Design.Instrument.IntList, ComNetworkIeee8023SnapOuiTypeList
	{
		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="listToCopy"////COM object to copy.</param///
		public NetworkIeee8023SnapOuiTypeList(INetworkIeee8023SnapOuiTypeList listToCopy)
			: base(listToCopy.Count)
		{
			// Indices run 1 through Count on the source, which is read again on each pass; an
			// empty source skips the loop.
			for(int index = 1; index <= listToCopy.Count; index++)
			{
				// Converts to zero-based storage: source index 3 fills slot 2.
				SetValue(index - 1, listToCopy[index]);
			}
			// Loops on Release until it reports 0; listToCopy must not be touched afterwards.
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0){}
		}
	}
}
