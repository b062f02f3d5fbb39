/*
 * Snapshots a COM RFC 2544 flow list into a managed IntList, then calls Release on the source
 * until it returns 0.
 */
using System;

using InstrumentInterop = Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    class Rfc2544FlowList : Ralsanex.Protocol.Design.Instrument.IntList, InstrumentInterop.ComRFC2544FlowList
    {
        public Rfc2544FlowList(Ralsanex.Protocol.Instrument.Interop.IRFC2544FlowList listToCopy) : base(listToCopy.Count)
        {
            // The source is 1-based: with Count 3, items 1, 2 and 3 go to slots 0, 1 and 2.
            for (int Index = 1; Index <= listToCopy.Count; Index++)
            {
                this.SetValue((Index - 1), listToCopy[Index]);
            }
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }
    }
}
