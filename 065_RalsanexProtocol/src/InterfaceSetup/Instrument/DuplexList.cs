/*
 * Copies a COM duplex list's integers into a managed IntList, then releases the COM source.
 */
using InstrumentInterop = Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
    public class DuplexList : Ralsanex.Protocol.Design.Instrument.IntList, InstrumentInterop.ComDuplexList
    {
        public DuplexList(InstrumentInterop.IDuplexList listToCopy) : base(listToCopy.Count)
        {
            // COM items 1..Count fill slots 0..Count-1; a Count of 0 copies nothing.
            for (int Index = 1; Index <= listToCopy.Count; Index++)
            {
                this.SetValue((Index - 1), listToCopy[Index]);
            }
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }
    }
}
