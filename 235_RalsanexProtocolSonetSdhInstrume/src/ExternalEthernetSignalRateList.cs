/*
 * Builds a managed IntList copy of a COM signal-rate list, then repeatedly releases the COM list
 * until its reference count is zero. The caller's reference becomes unusable after that.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Instrument.InstrumentDef;
using Interop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class ExternalEthernetSignalRateList : IntList, Interop.ComExternalEthernetSignalRateList
    {
        public ExternalEthernetSignalRateList(Interop.IExternalEthernetSignalRateList listToCopy)
        : base(listToCopy.Count)
        {
            // When Count is 0, the base list is empty and this loop never runs, but the release
            // loop after it still executes.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }
            while (Marshal.ReleaseComObject(listToCopy) != 0);
        }
    }
}
