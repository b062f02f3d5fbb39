/*
 * Copies a COM line coding list into this IntList, item i to slot i-1, then calls ReleaseComObject
 * until it returns 0, ending the wrapper's use.
 */
#region Using directives

using System;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class LineCodingList : IntList, Interop.ComLineCodingList
	{
		#region construct / destruct
		public LineCodingList(Interop.ILineCodingList listToCopy):base(listToCopy.Count)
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
