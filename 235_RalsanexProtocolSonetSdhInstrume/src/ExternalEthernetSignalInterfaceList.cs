/*
 * Copies a COM signal-interface list into a managed IntList snapshot, then calls ReleaseComObject
 * until the count reaches zero. After construction, the argument must not be used again.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Instrument.InstrumentDef;
using Interop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class ExternalEthernetSignalInterfaceList : IntList, Interop.ComExternalEthernetSignalInterfaceList
    {
        public ExternalEthernetSignalInterfaceList(Interop.IExternalEthernetSignalInterfaceList listToCopy)
        : base(listToCopy.Count)
        {
            // COM indexes run from 1 to Count, and managed slots run from 0 to Count-1. With a
            // Count of 3, entries [1], [2] and [3] land in slots 0, 1 and 2.
            for (var i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }
            while (Marshal.ReleaseComObject(listToCopy) != 0);
        }
    }
}
