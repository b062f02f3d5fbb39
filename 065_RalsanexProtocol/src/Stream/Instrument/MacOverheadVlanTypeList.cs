/*
 * Copies a COM MAC overhead VLAN type list into a managed IntList, shifting 1-based COM indexes to
 * 0-based slots, then releases the source.
 */
using InstrumentInterop = Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class MacOverheadVlanTypeList : Ralsanex.Protocol.Design.Instrument.IntList, InstrumentInterop.ComMacOverheadVlanTypeList
    {
        public MacOverheadVlanTypeList(InstrumentInterop.IMacOverheadVlanTypeList listToCopy) : base(listToCopy.Count)
        {
            for (int Index = 1; Index <= listToCopy.Count; Index++)
            {
                this.SetValue((Index - 1), listToCopy[Index]);
            }
            // Runs only after every item is read, since the source is not used again.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }
    }
}
