/*
 * Copies a one-based COM PDH background list into a zero-based IntList, then releases the COM
 * object until its count reaches zero.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class PdhBackgroundList : IntList, ComPdhBackgroundList
	{
		public PdhBackgroundList(IPdhBackgroundList listToCopy) : base(listToCopy.Count)
		{
			// After the constructor, listToCopy can no longer be used by any holder.
			for(int i = 1; i <= listToCopy.Count; ++i)
			{
				SetValue(i - 1, listToCopy[i]);
			}
			while(Marshal.ReleaseComObject(listToCopy) != 0);
		}
	}
}
