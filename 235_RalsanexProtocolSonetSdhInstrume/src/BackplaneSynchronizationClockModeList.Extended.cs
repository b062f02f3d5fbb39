/*
 * Copies the clock modes from a COM list into an IntList and releases the COM list. The copy stays
 * valid after the release, which is what GetAvailableClockModes returns.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class BackplaneSynchronizationClockModeList : IntList, ComBackplaneSynchronizationClockModeList
    {	
		public BackplaneSynchronizationClockModeList(IBackplaneSynchronizationClockModeList listToCopy) : base(listToCopy.Count) {
			for(int i = 1; i <= listToCopy.Count; ++i) {
				SetValue(i-1, listToCopy[i]);
			}
			while(System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0) ;
		}
        }
}
