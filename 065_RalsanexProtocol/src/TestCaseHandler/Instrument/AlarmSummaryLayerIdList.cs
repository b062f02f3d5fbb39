/*
 * Copies a COM layer-id list into an IntList and then releases the COM object.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Interop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    public class AlarmSummaryLayerIdList : IntList, ComAlarmSummaryLayerIdList
    {
        public AlarmSummaryLayerIdList(Interop.IAlarmSummaryLayerIdList listToCopy)
            : base(listToCopy.Count) 
        {
            // The COM list is 1-based: element ii lands at ii-1, so a count of 3 copies [1], [2],
            // [3] into slots 0, 1, 2.
            for (int ii = 1; ii <= listToCopy.Count; ++ii)
            {
                SetValue(ii - 1, listToCopy[ii]);
            }
            // Release is repeated until it returns 0, so the caller's listToCopy must not be used
            // after construction.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }
    }
}
