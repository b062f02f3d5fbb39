/*
 * Copies a COM pattern list into a zero-based managed IntList, then releases the COM object
 * completely.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class PatternList : IntList, ComPatternList
	{
		public PatternList(IPatternList listToCopy) : base(listToCopy.Count)
		{
			// COM indices run from 1 to Count, so with a Count of 3, items 1, 2 and 3 fill slots
			// 0, 1 and 2.
			for(int i = 1; i <= listToCopy.Count; ++i)
			{
				SetValue(i - 1, listToCopy[i]);
			}
			while(Marshal.ReleaseComObject(listToCopy) != 0);
		}
	}
}
