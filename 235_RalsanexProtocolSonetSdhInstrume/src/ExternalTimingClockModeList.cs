/*
 * Copies a COM clock-mode list into a managed IntList and then releases the COM list completely.
 * The returned object is a snapshot that does not depend on the COM list staying alive.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Instrument.InstrumentDef;
using Interop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class ExternalTimingClockModeList : IntList, Interop.ComExternalTimingClockModeList
    {
        public ExternalTimingClockModeList(Interop.IExternalTimingClockModeList listToCopy)
        : base(listToCopy.Count)
        {
            // The COM list is 1-based and SetValue is 0-based. For example, a Count of 2 maps [1]
            // to slot 0 and [2] to slot 1.
            for (var i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }
            while (Marshal.ReleaseComObject(listToCopy) != 0);
        }
    }
}
