/*
 * Copies a COM trace format list into the IntList base, sized by the COM Count, moving COM items 1
 * to Count into slots 0 to Count − 1, then fully releases the COM list.
 */
using System;

using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class TraceFormatList : IntList, RalsanexInterop.ComTraceFormatList
	{
		#region Public methods

		public TraceFormatList(RalsanexInterop.ITraceFormatList listToCopy)
			: base(listToCopy.Count)
		{
			for (int i = 0; i < listToCopy.Count; i += 1)
			{
				this.SetValue(i, listToCopy[i + 1]);
			}

			while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0)
			{
			}
		}

		#endregion Public methods
	}
}
