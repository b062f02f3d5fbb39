/*
 * Copies each value of a COM APS bridge request list into an IntList of the same length, then
 * releases every reference held on the COM list.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop; 

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {
    [Serializable]
    public class ApsBridgeRequestList : IntList, ComApsBridgeRequestList {
		
		public ApsBridgeRequestList(IApsBridgeRequestList listToCopy) : base(listToCopy.Count) {
			for(int i = 1; i <= listToCopy.Count; ++i) {
				SetValue(i-1, listToCopy[i]);
			}
			while(System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0) ;
		}
        }
}
