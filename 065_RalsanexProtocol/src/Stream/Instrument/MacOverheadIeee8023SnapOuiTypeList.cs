/*
 * Copies every item of an instrument list into a local integer list of matching size and then
 * releases the source object.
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
	/// 	C#.NET implementation for MacOverheadIeee8023SnapOuiTypeList.
	/// </summary///
	public class MacOverheadIeee8023SnapOuiTypeList: Design.Instrument.IntList, ComMacOverheadIeee8023SnapOuiTypeList
	{
		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="listToCopy"////COM object to copy.</param///
		public MacOverheadIeee8023SnapOuiTypeList(IMacOverheadIeee8023SnapOuiTypeList listToCopy)
			: base(listToCopy.Count)
		{
			// Source positions start at 1 and end at Count; with no items the loop body never
			// runs.
			for(int index = 1; index <= listToCopy.Count; index++)
			{
				// Stores source item index at slot index - 1, e.g. item 1 into slot 0.
				SetValue(index - 1, listToCopy[index]);
			}
			// Calls Release until it returns 0, so listToCopy must not be used after this line.
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0){}
		}
	}
}
