/*
 * Copies a one-based COM EXI list into a zero-based IntList (COM items 1..3 fill slots 0..2), then
 * releases the COM wrapper until its count reaches zero.
 */
using System;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class GfpExiList : IntList, ComGfpExiList
	{
		public GfpExiList (IGfpExiList listToCopy) : base (listToCopy.Count)
		{
			for (int i = 1; i <= listToCopy.Count; i++)
				SetValue (i - 1, listToCopy[i]);
				
			while (Marshal.ReleaseComObject (listToCopy) != 0);
		}
	}
}
