/*
 * Copies a COM alarm type list into zero-based IntList slots, reading indexes 1 to Count, then
 * releases the COM list completely.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop; 

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {
    [Serializable]
    public class AlarmTypeList : IntList, ComAlarmTypeList {
		
		public AlarmTypeList(IAlarmTypeList listToCopy) : base(listToCopy.Count) {
			for(int i = 1; i <= listToCopy.Count; ++i) {
				SetValue(i-1, listToCopy[i]);
			}
			while(System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0) ;
		}
        }
}
