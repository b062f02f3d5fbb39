/*
 * Copies a COM alarm summary layer id list into a managed IntList, then fully releases the COM
 * list.
 */
using System;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {

    #region IAlarmSummaryLayerIdList
    [Serializable]
    [Recordable(false)]
    public class AlarmSummaryLayerIdList : IntList, ComAlarmSummaryLayerIdList {
		/// <summary>
		/// COM indexes run from 1 to Count and are stored at 0 to Count-1. For example, a Count of
		/// 3 fills slots 0, 1 and 2.
		/// </summary>
		public AlarmSummaryLayerIdList(IAlarmSummaryLayerIdList listToCopy) : base(listToCopy.Count) {
			for(int i = 1; i <= listToCopy.Count; ++i) {
				SetValue(i-1, listToCopy[i]);
			}
			while(System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0) ;
		}

    }
    #endregion
}
