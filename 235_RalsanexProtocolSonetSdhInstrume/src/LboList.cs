/*
 * Copies a COM LBO list into this IntList, source item i to slot i-1, then releases the COM
 * wrapper fully; callers must not reuse it.
 */
#region Using directives

using System;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class LboList : IntList, Interop.ComLboList
	{
		#region construct / destruct
		public LboList(Interop.ILboList listToCopy):base(listToCopy.Count)
		{
			for (int i = 1; i <= listToCopy.Count; i++)
			{
				SetValue(i - 1, listToCopy[i]);
			}
			while (System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0);
		}
		#endregion
	}
}
