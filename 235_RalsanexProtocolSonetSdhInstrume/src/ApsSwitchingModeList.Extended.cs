/*
 * Converts a COM APS switching mode list into a detached IntList. Values keep their order, moving
 * from indexes 1..Count to 0..Count-1, and the source is released.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop; 

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {
    [Serializable]
    public class ApsSwitchingModeList : IntList, ComApsSwitchingModeList {
		
		public ApsSwitchingModeList(IApsSwitchingModeList listToCopy) : base(listToCopy.Count) {
			for(int i = 1; i <= listToCopy.Count; ++i) {
				SetValue(i-1, listToCopy[i]);
			}
			while(System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0) ;
		}
        }
}
